using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MineSched.Util.Scripting
{
    /// <summary>
    /// Fills a Tcl script template: every %%name%% in it is replaced by the value set for that name.
    /// Values go in as given; a file value has its backslashes turned into forward slashes, which
    /// Tcl reads on every platform.
    /// </summary>
    public class ScriptBuilder
    {
        private readonly string template;
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
        private readonly HashSet<string> lists = new HashSet<string>();

        public ScriptBuilder(string template)
        {
            this.template = template;
        }

        public void SetParameter(string name, object value)
        {
            parameters[name] = value == null ? string.Empty : value.ToString();
        }

        public void SetFileParameter(string name, object path)
        {
            SetParameter(name, ToTclPath(path));
        }

        public void SetListParameter(string name, IEnumerable<string> items)
        {
            SetParameter(name, CreateTCLList(items));
            lists.Add(name);
        }

        public void SetFileListParameter(string name, IEnumerable<string> paths)
        {
            SetListParameter(name, paths.Select(p => ToTclPath(p)));
        }

        /// <summary>
        /// The folder the script works in and reads relative files against; it fills
        /// %%WorkingDirectory%%.
        /// </summary>
        public object WorkingDirectory { get; set; }

        public virtual string Script
        {
            get
            {
                var script = new StringBuilder(template);
                if (WorkingDirectory != null)
                {
                    script.Replace("%%WorkingDirectory%%", ToTclPath(WorkingDirectory));
                }
                foreach (var p in parameters)
                {
                    script.Replace("%%" + p.Key + "%%", p.Value);
                }
                return script.ToString();
            }
        }

        protected IEnumerable<KeyValuePair<string, string>> Parameters
        {
            get { return parameters; }
        }

        protected bool IsList(string name)
        {
            return lists.Contains(name);
        }

        /// <summary>
        /// A Tcl list of the items, each one braced so spaces and brackets in it stay literal,
        /// e.g. {Pit A} {Ore} {5}; an item that is itself such a list stays one (its braces pair
        /// up), and an item whose braces do not pair up has each special character escaped.
        /// </summary>
        public static string CreateTCLList(IEnumerable<string> items)
        {
            return string.Join(" ", items.Select(i => ToTclWord(i ?? string.Empty)));
        }

        /// <summary>
        /// Escapes the characters Tcl substitutes inside a double-quoted word (\ " $ [ ]), so the
        /// text reads back unchanged.
        /// </summary>
        public static string EscapeTCLString(string s)
        {
            if (s == null)
            {
                return string.Empty;
            }

            var result = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if (c == '\\' || c == '"' || c == '$' || c == '[' || c == ']')
                {
                    result.Append('\\');
                }
                result.Append(c);
            }
            return result.ToString();
        }

        private static string ToTclWord(string s)
        {
            int depth = 0;
            foreach (char c in s)
            {
                depth += c == '{' ? 1 : c == '}' ? -1 : 0;
                if (depth < 0)
                {
                    break;
                }
            }
            if (depth == 0 && !s.EndsWith("\\"))
            {
                return "{" + s + "}";
            }
            var result = new StringBuilder(s.Length * 2);
            foreach (char c in s)
            {
                if ("\\{}[]$\" ;".IndexOf(c) >= 0)
                {
                    result.Append('\\');
                }
                result.Append(c);
            }
            return result.ToString();
        }

        private static string ToTclPath(object path)
        {
            return path == null ? string.Empty : path.ToString().Replace('\\', '/');
        }
    }
}
