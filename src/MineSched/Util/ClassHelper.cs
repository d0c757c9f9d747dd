/*
 * Reflection helpers that find assemblies, types, enums, attributes and embedded resources across
 * an application domain. The assembly list for a domain, and the type list for each domain and
 * assembly-name substring, are built once under one shared lock and cached in static dictionaries,
 * so later calls reuse them. FindClassesWithAttribute reads the cached type list and removes from
 * it any type whose attribute check throws, so later calls skip that type. Type-load failures are
 * mostly swallowed by SafeTypeLoad, while GetTypesFromAssemblyWithInformativeError turns them into
 * one readable exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Resources;

namespace MineSched.Util
{
	public static class ClassHelper
	{
		/// <summary>
		/// Guards both static caches; C# locks are reentrant, so a locked method can call another
		/// that takes the same lock.
		/// </summary>
		static object typeLoadLock = new object();

		static Dictionary<AppDomain, Assembly[]> allAssemblies = new Dictionary<AppDomain, Assembly[]>();
		public static Type FindTypeWithName(this AppDomain appDomain, string assemblySubString, string typeName)
		{
			// Scans AppDomain.CurrentDomain's loaded assemblies and returns the first match, so
			// assembly load order decides ties.
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.FullName.Contains(assemblySubString))
				{
					Type type = assembly.GetType(typeName); 
					if (type != null) return type;
				}
			}

			return null;
		}

		public static IEnumerable<Type> GetTypesFromAssemblyWithInformativeError(Assembly a)
		{
			IEnumerable<Type> types = null;
			try
			{
				types = a.GetTypes();
			}
			catch (ReflectionTypeLoadException re)
			{
				IEnumerable<string> loaderMessages = re.LoaderExceptions.Select(l => l.Message);
				// Collects every loader message, one per line, into the thrown exception's text.
				string message = string.Format("Failed to load types for assembly {0} for the following reasons: {1}", a.FullName, string.Join("\n", loaderMessages));
				throw new Exception(message);
			}
			return types;
		}

		public static IEnumerable<Assembly> GetAllAssemblies(this AppDomain appDomain)
		{
			lock (typeLoadLock)
			{
				//because this is quite expensive we cache results
				Assembly[] existingResults;
				if (!allAssemblies.TryGetValue(appDomain, out existingResults))
				{
					Dictionary<string, Assembly> names = new Dictionary<String, Assembly>();
					foreach (Assembly a in appDomain.GetAssemblies())
					{
						// Adds each loaded assembly and its direct references only; references of
						// those references are not followed.
						GetAllAssemblies(appDomain, a, names);
					}
					// Entries are keyed by FullName, so an assembly reached both as loaded and as
					// a reference appears once.
					existingResults = names.Values.ToArray();
					allAssemblies[appDomain] = existingResults;
				}

				return existingResults;
			}
		}

		public static IEnumerable<Assembly> FindAssembliesWithName(this AppDomain appDomain, string assemblySubString)
		{
			foreach (Assembly assembly in GetAllAssemblies(appDomain))
			{
				if (assembly.FullName.Contains(assemblySubString))
				{
					yield return assembly;
				}
			}
		}

		public static IEnumerable<Type> FindClassesWithAttribute(this AppDomain appDomain, string assemblySubString, Type attributeType)
		{
			lock (typeLoadLock)
			{
				List<Type> result = new List<Type>();

				// This is the cached list itself, not a copy, so the Remove below changes what
				// later calls see.
				var types = GetTypesInAssembles(appDomain, assemblySubString);
				var workingTypes = types.ToArray(); //To get around type is modifiecation

				foreach (var type in workingTypes)
				{
					SafeTypeLoad(() =>
					{
						// Passing true also finds the attribute when it is declared on a base
						// class.
						object[] attributes = type.GetCustomAttributes(attributeType, true);
						if (attributes.Length > 0)
						{
							result.Add(type);
						}
					},
					() => 
						{
							types.Remove(type);
						});
				}
				return result;
			}
		}

		public static IEnumerable<Type> FindAllEnums(this AppDomain appDomain, string assemblySubString)
		{
			foreach (Assembly a in appDomain.FindAssembliesWithName(assemblySubString))
			{
				foreach (var e in FindAllEnums(ClassHelper.GetTypesFromAssemblyWithInformativeError(a)))
				{
					yield return e;
				}
			}
		}
		/// <summary>
		/// Walks each type, then recurses into its public nested types, so an enum nested two
		/// levels deep is still yielded.
		/// </summary>
		public static IEnumerable<Type> FindAllEnums(IEnumerable<Type> types)
		{
			foreach (Type type in types)
			{
				//Check for the type itself
				if (type.IsEnum)
				{
					yield return type;
				}

				//Check all the nested types
				foreach (Type nestedTypeWithEnum in ClassHelper.FindAllEnums(type.GetNestedTypes()))
				{
					yield return nestedTypeWithEnum;
				}
			}
		}

		public static AttributeType GetCustomAttribute<AttributeType>(this Type objectType)
			where AttributeType : class
		{
			object[] attributes = objectType.GetCustomAttributes(typeof(AttributeType), true);
			if (attributes.Length > 0)
			{
				// With several matches only the first one found is returned; with none the result
				// is null.
				return attributes[0] as AttributeType;
			}
			return default(AttributeType);
		}

		public static AttributeType[] GetCustomAttributes<AttributeType>(this Type objectType)
			where AttributeType : class
		{
			object[] attributes = objectType.GetCustomAttributes(typeof(AttributeType), true);
			AttributeType[] results = new AttributeType[attributes.Length];
			for (int i = 0; i < results.Length; ++i)
			{
				results[i] = attributes[i] as AttributeType;
			}
			return results;
		}
		
		public static Type GetListElementDerivedFromType<TargetType>(IList list)
		{
			return GetListElementDerivedFromType<TargetType>(list.GetType());
		}

		/// <summary>
		/// Searches the type's generic IList`1 interfaces, then its base classes up to object.
		/// Example: a class deriving from List&lt;Derived&gt; with TargetType Base finds no match
		/// on itself, moves to List&lt;Derived&gt;, and returns typeof(Derived).
		/// </summary>
		public static Type GetListElementDerivedFromType<TargetType>(Type type)
		{
			foreach (Type intfType in type.GetInterfaces())
			{
				if (intfType.IsGenericType)
				{
					if (intfType.Name == "IList`1" || intfType.Name == "BindingList`1")
					{
						Type genericArg = intfType.GetGenericArguments()[0];
						if (typeof(TargetType).IsAssignableFrom(genericArg))
						{
							return genericArg;
						}
					}
				}
			}
			if (type.BaseType != typeof(object))
			{
				return GetListElementDerivedFromType<TargetType>(type.BaseType);
			}
			return null;
		}
		public static byte[] GetManifestResourceBytes(this System.Reflection.Assembly assembly, String resourceName)
		{
			using (BinaryReader binaryReader = new BinaryReader(assembly.GetManifestResourceStream(resourceName)))
			{
				// Reads the whole stream in one call, sized from its length, which must fit in an
				// int.
				return binaryReader.ReadBytes((int)binaryReader.BaseStream.Length);
			}
		}
		//We yield a KeyValuePair not a Tuple to keep compatibility with old dlls
		public static IEnumerable<KeyValuePair<string, object>> GetResources(this Assembly assembly)
		{
			foreach (var resourceName in assembly.GetManifestResourceNames())
			{
				// Compiled .resources files are expanded into their entries, each keyed by file
				// and entry, for example "App.Strings.resources/Title"; any other resource yields
				// its raw bytes.
				if (resourceName.EndsWith(".resources"))
				{
					byte[] bytes = ClassHelper.GetManifestResourceBytes(assembly, resourceName);
					if (bytes != null)
					{
						//Open a reader for the entire resource set (it reads the plain and the preserialized form the build writes)
						foreach (DictionaryEntry kvp in new System.Resources.Extensions.DeserializingResourceReader(new MemoryStream(bytes)))
						{
							yield return new KeyValuePair<string, object>(resourceName + "/" + kvp.Key, kvp.Value);
						}
					}
				}
				else
				{
					//That's just a resource
					yield return new KeyValuePair<string, object>(resourceName, ClassHelper.GetManifestResourceBytes(assembly, resourceName));
				}
			}
		}

		#region Private helper methods
		/// <summary>
		/// Failed loads of a reference are ignored, so an unresolvable reference simply leaves that
		/// assembly out of the results.
		/// </summary>
		private static void GetAllAssemblies(AppDomain appDomain, Assembly a, Dictionary<string, Assembly> names)
		{
			names[a.FullName] = a;
			foreach (AssemblyName an in a.GetReferencedAssemblies())
			{
				if (!names.ContainsKey(an.FullName))
				{
					try
					{
						Assembly ass = appDomain.Load(an);
						names[ass.FullName] = ass;
					}
					catch (Exception)
					{
					}
				}
			}
		}

		private static void SafeTypeLoad(Action func)
		{
			SafeTypeLoad(func, () => { });
		}

		/// <summary>
		/// Every exception type ends in onException; the separate catches all do the same thing.
		/// </summary>
		private static void SafeTypeLoad(Action func, Action onException)
		{
			try
			{
				func();
			}
			catch (TypeLoadException)
			{
				onException();
			}
			catch (ReflectionTypeLoadException)
			{				
				onException();
			}
			catch (Exception)
			{
				onException();
			}
		}

		static Dictionary<string, List<Type>> workingTypesInAssemblies = new Dictionary<string, List<Type>>();

		private static List<Type> GetTypesInAssembles(this AppDomain appDomain, string assemblySubString)
		{
			lock (typeLoadLock)
			{
				// The key joins domain id and substring, for example "1 - MineSched", so each pair
				// is cached separately.
				string key = String.Format("{0} - {1}", appDomain.Id, assemblySubString);

				List<Type> types;
				if (!workingTypesInAssemblies.TryGetValue(key, out types))
				{
					//Not in the cache
					types = new List<Type>();

					SafeTypeLoad(() =>
					{
						foreach (Assembly assembly in FindAssembliesWithName(appDomain, assemblySubString))
						{
							// Each assembly gets its own guard, so one assembly whose GetTypes
							// throws adds none of its types but does not stop the others.
							SafeTypeLoad(() =>
							{
								types.AddRange(assembly.GetTypes());
							});
						}
					});

					// Types whose full name contains this text are left out of every cached list.
					types.RemoveAll(type => type.FullName.Contains("MineSched.InSite.InSiteEntityRef"));

					workingTypesInAssemblies[key] = types;
				}
				return types;
			}
		}
		#endregion
	}
}
