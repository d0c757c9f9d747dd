/*
 * Walks every type of an assembly and reports each public field of each class to an IClassAnalyser
 * obtained from ClassAnalyserFactory, dispatched by field type. Each analyser gets
 * StartClassProcessing, then one call per field, then FinishClassProcessing, and is disposed
 * afterwards. Enums are skipped. Any other kind of type, such as an interface or struct, stops the
 * walk with NotImplementedException, after the classes before it have already been reported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace MineSched.Util.Scripting
{
    public class AssemblyAnalyser
    {
        /// <summary>
        /// This constructor leaves EnumAnalyserFactory null.
        /// </summary>
        public AssemblyAnalyser(IClassAnalyserFactory classAnalyserFactory)
        {
            ClassAnalyserFactory = classAnalyserFactory;
        }

        public AssemblyAnalyser(IClassAnalyserFactory classAnalyserFactory, IEnumAnalyserFactory enumAnalyserFactory)
        {
            ClassAnalyserFactory = classAnalyserFactory;
            EnumAnalyserFactory = enumAnalyserFactory;
        }

        public IClassAnalyserFactory ClassAnalyserFactory { get; set; }

        public IEnumAnalyserFactory EnumAnalyserFactory { get; set; }

        public void Analyse(Assembly assembly)
        {
            AnalyseAssembly(assembly);
        }

        /// <summary>
        /// Types are visited in the order GetTypes returns them; nested classes and delegates count
        /// as classes and are analysed like any other.
        /// </summary>
        private void AnalyseAssembly(Assembly assembly)
        {
            foreach (Type type in GetAssemblyTypes(assembly))
            {
                if (type.IsClass)
                {
                    ProcessClass(type);
                }
                else if (!type.IsEnum)
                {
                    throw new NotImplementedException("Only classes supported in namespace analysis");
                }
            }
        }

        private static List<Type> GetAssemblyTypes(Assembly assembly)
        {
            List<Type> types = new List<Type>();
            foreach (Type type in assembly.GetTypes())
            {
                types.Add(type);
            }
            return types;
        }

        private void ProcessBooleanField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessBooleanField(fieldInfo);
        }

        private void ProcessIntegerField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessIntegerField(fieldInfo);
        }

        private void ProcessDoubleField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessDoubleField(fieldInfo);
        }

        /// <summary>
        /// float has no method of its own and is reported as a double field.
        /// </summary>
        private void ProcessFloatField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessDoubleField(fieldInfo);
        }

        /// <summary>
        /// decimal is likewise reported as a double field.
        /// </summary>
        private void ProcessDecimalField(IClassAnalyser classAnalyser, FieldInfo fieldInfo)
        {
            classAnalyser.ProcessDoubleField(fieldInfo);
        }

        private void ProcessStringField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessStringField(fieldInfo);
        }

        private void ProcessDateTimeField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessDateTimeField(fieldInfo);
        }

        /// <summary>
        /// char is reported as a string field.
        /// </summary>
        private void ProcessCharacterField(IClassAnalyser classAnalyser, FieldInfo fieldInfo)
        {
            classAnalyser.ProcessStringField(fieldInfo);
        }

        private void ProcessListField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessListField(fieldInfo);
        }

        private void ProcessDictionaryField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessDictionaryField(fieldInfo);
        }

        private void ProcessEnumField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessEnumField(fieldInfo);
        }

        private void ProcessObjectField(IClassAnalyser classAnalyser,FieldInfo fieldInfo)
        {
            classAnalyser.ProcessObjectField(fieldInfo);
        }

        /// <summary>
        /// GetFields without binding flags returns public fields only, both instance and static.
        /// </summary>
        private void ProcessClass(Type classType)
        {
            using (IClassAnalyser classAnalyser = ClassAnalyserFactory.Create(classType))
            {
                classAnalyser.StartClassProcessing();

                foreach (FieldInfo fieldInfo in classType.GetFields())
                {
                    // The checks run in order and the first match wins: exact primitive types
                    // first, then enums, then IList, then IDictionary. Arrays and List<T> count as
                    // lists through IList, and a type implementing both interfaces is treated as a
                    // list. Anything unmatched, such as long, short or nullable types, goes to
                    // ProcessObjectField.
                    if (fieldInfo.FieldType == typeof(string))
                    {
                        ProcessStringField(classAnalyser, fieldInfo);
                    }
                    else if (fieldInfo.FieldType == typeof(DateTime))
                    {
                        ProcessDateTimeField(classAnalyser, fieldInfo);
                    }
                    else if (fieldInfo.FieldType == typeof(char))
                    {
                        ProcessCharacterField(classAnalyser, fieldInfo);

                    }
                    else if (fieldInfo.FieldType == typeof(bool))
                    {
                        ProcessBooleanField(classAnalyser, fieldInfo);
                    }
                    else if (fieldInfo.FieldType == typeof(int))
                    {
                        ProcessIntegerField(classAnalyser, fieldInfo);
                    }
                    else if (fieldInfo.FieldType == typeof(double))
                    {
                        ProcessDoubleField(classAnalyser, fieldInfo);
                    }
                    else if (fieldInfo.FieldType == typeof(float))
                    {
                        ProcessFloatField(classAnalyser, fieldInfo);
                    }
                    else if (fieldInfo.FieldType == typeof(decimal))
                    {
                        ProcessDecimalField(classAnalyser, fieldInfo);
                    }
                    else if (fieldInfo.FieldType.IsEnum)
                    {
                        ProcessEnumField(classAnalyser, fieldInfo);
                    }
                    else if (typeof(IList).IsAssignableFrom(fieldInfo.FieldType))
                    {
                        ProcessListField(classAnalyser, fieldInfo);
                    }
                    else if (typeof(IDictionary).IsAssignableFrom(fieldInfo.FieldType))
                    {
                        ProcessDictionaryField(classAnalyser, fieldInfo);
                    }
                    else
                    {
                        ProcessObjectField(classAnalyser, fieldInfo);
                    }
                }

                // Skipped if a handler throws, though the using block still disposes the analyser.
                classAnalyser.FinishClassProcessing();
            }
        }
    }
}
