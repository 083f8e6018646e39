using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// What the WPF programs look up while they run, checked in the build since their windows do not
    /// open here: every resource key that the XAML and code of the menu (with UIShared and
    /// KnobDotNet), the soft panel and the installer name is defined where the lookup reaches, and
    /// every pack or relative URI they name is a resource of the built assembly. Keys are those of
    /// StaticResource, DynamicResource, FindResource, TryFindResource, Resources[...] and the menu's
    /// App.GetSolidColorBrushResource (its TryFindResource), as literals or the literals a name is
    /// given in its file. The XAML and code are read from the sources the projects build (their
    /// items, and the BAML in .g.resources).
    /// </summary>
    public class ResourceTests
    {
        static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        const string Literal = "@\"(?:[^\"]|\"\")*\"|\"(?:[^\"\\\\\\n]|\\\\.)*\"";
        static readonly Regex LiteralRegex = new Regex(Literal);
        static readonly Regex Markup = new Regex(@"\{(StaticResource|DynamicResource)\s+(?:ResourceKey\s*=\s*)?([^{}\s,]+)\s*\}");
        static readonly Regex Lookup = new Regex(@"(?<!\w)(?:(?<m>TryFindResource|FindResource|GetSolidColorBrushResource)\s*\(|Resources\s*\[)\s*(?<k>" + Literal + @"|[A-Za-z_][\w.]*)\s*[,)\]](?<set>\s*=(?!=))?");
        static readonly Regex StaticMarkup = new Regex(@"\{x:Static\s+(?:Member\s*=\s*)?([^{}\s,]+)\s*\}");
        static readonly Regex QualifiedMember = new Regex(@"^(\w+):(\w+)\.(\w+)$");
        static readonly Regex ClrNamespace = new Regex(@"^clr-namespace:([^;]*)(?:;assembly=(.+))?$");
        static readonly Regex UriLike = new Regex(@"^(pack://application:,,,)?/?[\w.\-;]+([/\\][\w.\-]+)*\.(xaml|png|jpg|jpeg|bmp|gif|ico)$", RegexOptions.IgnoreCase);

        [Fact]
        public void EveryResourceKeyAndUriResolvesInTheBuild()
        {
            var menu = new Program("MMS_Master/MMS_Master.csproj", "MMS_Master.exe", "UIShared/UIShared.csproj", "KnobDotNet/KnobDotNet.csproj");
            var programs = new[] { menu, new Program("KSP/K-Frame_KSP.csproj", "K-Frame_KSP.exe"), new Program("K_FrameInstaller/K_FrameInstaller.csproj", "K_FrameInstaller.exe") };
            var missing = new List<string>();

            foreach (Program program in programs)
                program.Check(programs, missing);

            Assert.True(missing.Count == 0, "Unresolved in the build:\n" + string.Join("\n", missing));
        }

        /// <summary>
        /// Every type that the XAML of the three programs names as prefix:Type.Member in a Command
        /// or an x:Static stands, with that member, in the assembly its prefix maps to (the
        /// program's own when the clr-namespace names none): they are looked up as the XAML loads,
        /// and one that stands nowhere stops the page's InitializeComponent. The built assemblies
        /// are read as metadata, since their WPF types do not load here.
        /// </summary>
        [Fact]
        public void EveryTypeTheXamlNamesInACommandOrStaticStandsInTheBuild()
        {
            var missing = new List<string>();
            foreach (Program program in new[] { new Program("MMS_Master/MMS_Master.csproj", "MMS_Master.exe", "UIShared/UIShared.csproj", "KnobDotNet/KnobDotNet.csproj"),
                new Program("KSP/K-Frame_KSP.csproj", "K-Frame_KSP.exe"), new Program("K_FrameInstaller/K_FrameInstaller.csproj", "K_FrameInstaller.exe") })
                program.CheckTypes(missing);

            Assert.True(missing.Count == 0, "Named in the XAML and standing nowhere:\n" + string.Join("\n", missing));
        }

        /// <summary>
        /// GvApp.ProductName reads the product of the menu's own assembly as the menu starts (the build
        /// gives every assembly one; CsLib's is read here, as the menu's needs WPF to load); the soft
        /// panel names its single-instance mutex after its assembly's GUID (App.GetApplicationGuid).
        /// </summary>
        [Fact]
        public void AssembliesCarryTheAttributesTheProgramsRead()
        {
            var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(typeof(CsLib.GvRegistry).Assembly, typeof(AssemblyProductAttribute));
            Assert.False(string.IsNullOrEmpty(product.Product));

            object[] guids = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "K-Frame_KSP.exe")).GetCustomAttributes(typeof(GuidAttribute), true);
            Assert.NotEqual(Guid.Empty, new Guid(((GuidAttribute)guids.Single()).Value));
        }

        static string Root()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Switcher.sln")))
                dir = dir.Parent;
            Assert.NotNull(dir);
            return dir.FullName;
        }

        /// <summary>
        /// A WPF program: its built resources, the XAML they were built from, and the code of the
        /// program and of the libraries whose lookups run in it.
        /// </summary>
        class Program
        {
            public readonly string AssemblyName;
            public readonly HashSet<string> Resources = new HashSet<string>();
            readonly string project;
            readonly string[] libraries;
            readonly Dictionary<string, string> xamlOf = new Dictionary<string, string>();   // BAML name -> source
            readonly Dictionary<string, XDocument> docs = new Dictionary<string, XDocument>();
            readonly Dictionary<string, string> classXaml = new Dictionary<string, string>(); // x:Class -> BAML name

            public Program(string project, string file, params string[] libraries)
            {
                this.project = project;
                this.libraries = libraries;
                Assembly assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
                AssemblyName = assembly.GetName().Name;
                using (var reader = new ResourceReader(assembly.GetManifestResourceStream(AssemblyName + ".g.resources")))
                    foreach (DictionaryEntry entry in reader)
                        Resources.Add((string)entry.Key);

                // Each BAML stands for the source XAML whose path ends in its name (Link may drop
                // leading folders).
                string dir = Path.GetDirectoryName(Path.Combine(Root(), project));
                string[] sources = Files(dir, "*.xaml");
                foreach (string name in Resources.Where(r => r.EndsWith(".baml")))
                {
                    string stem = name.Substring(0, name.Length - 5);
                    string source = sources.Where(s => Path.ChangeExtension(s, null).ToLowerInvariant().Replace('\\', '/') is string l && (l == stem || l.EndsWith("/" + stem)))
                        .OrderBy(s => s.Length).FirstOrDefault();
                    Assert.True(source != null, name + " of " + AssemblyName + " has no source");
                    xamlOf[name] = source;
                    docs[name] = XDocument.Load(Path.Combine(dir, source));
                    string cls = (string)docs[name].Root.Attribute(Xaml + "Class");
                    if (cls != null)
                        classXaml[cls] = name;
                }
            }

            public void Check(Program[] programs, List<string> missing)
            {
                // Keys the application reaches: App.xaml's dictionaries (an App.xaml without
                // resources builds no BAML) and what code puts there.
                string appSource = Items(project, "ApplicationDefinition").Single();
                string app = xamlOf.FirstOrDefault(x => x.Value == appSource).Key;
                var appKeys = new HashSet<string>(app == null ? Enumerable.Empty<string>() : Keys(app, new HashSet<string>(), programs));
                var anyKeys = new HashSet<string>(docs.Keys.SelectMany(d => docs[d].Descendants().SelectMany(KeysOf)));
                var code = new List<KeyValuePair<string, string>>();   // file -> code without comments
                foreach (string part in new[] { project }.Concat(libraries))
                    foreach (string file in Items(part, "Compile"))
                        code.Add(new KeyValuePair<string, string>(Path.Combine(Path.GetDirectoryName(part), file),
                            StripComments(File.ReadAllText(Path.Combine(Root(), Path.GetDirectoryName(part), file)))));
                foreach (var file in code)
                    foreach (Match m in Lookup.Matches(file.Value))
                        if (m.Groups["set"].Success && !m.Groups["m"].Success)
                            foreach (string key in KeyValues(file.Value, m.Groups["k"].Value, 0))
                                (Receiver(file.Value, m.Index) == "Current" ? appKeys : anyKeys).Add(key);
                anyKeys.UnionWith(appKeys);

                foreach (string baml in docs.Keys)
                {
                    string where = Path.GetDirectoryName(project) + "/" + xamlOf[baml];
                    var near = new HashSet<string>(Keys(baml, new HashSet<string>(), programs));
                    foreach (XElement e in docs[baml].Descendants())
                    {
                        var uses = e.Attributes().SelectMany(a => Markup.Matches(a.Value).Cast<Match>()).Select(m => new { Dynamic = m.Groups[1].Value == "DynamicResource", Key = m.Groups[2].Value }).ToList();
                        if ((e.Name.LocalName == "StaticResource" || e.Name.LocalName == "DynamicResource") && e.Attribute("ResourceKey") != null)
                            uses.Add(new { Dynamic = e.Name.LocalName == "DynamicResource", Key = e.Attribute("ResourceKey").Value });
                        // A StaticResource is looked up as the XAML loads: in its own file and the
                        // application; a DynamicResource also in the elements the content is put in.
                        foreach (var use in uses)
                            if (!near.Contains(use.Key) && !appKeys.Contains(use.Key) && !(use.Dynamic && anyKeys.Contains(use.Key)))
                                missing.Add(where + ": " + (use.Dynamic ? "DynamicResource " : "StaticResource ") + use.Key);
                        foreach (XAttribute a in e.Attributes().Where(a => a.Name.Namespace == XNamespace.None && UriLike.IsMatch(a.Value)))
                            if (!Resolves(programs, a.Value, a.Name.LocalName == "StartupUri" ? "" : Folder(baml)))
                                missing.Add(where + ": " + a.Name.LocalName + "=\"" + a.Value + "\"");
                    }
                }

                foreach (var file in code)
                {
                    // The XAML of the class the file is part of: its keys are the element's own.
                    string own = OwnXaml(file.Value);
                    var near = new HashSet<string>(own == null ? Enumerable.Empty<string>() : Keys(own, new HashSet<string>(), programs));
                    var lookups = Lookup.Matches(file.Value).Cast<Match>().ToLookup(m => m.Groups["set"].Success && !m.Groups["m"].Success);
                    near.UnionWith(lookups[true].SelectMany(m => KeyValues(file.Value, m.Groups["k"].Value, 0)));
                    foreach (Match m in lookups[false])
                    {
                        string receiver = m.Groups["m"].Value == "GetSolidColorBrushResource" ? "Current" : Receiver(file.Value, m.Index);
                        foreach (string key in KeyValues(file.Value, m.Groups["k"].Value, 0))
                        {
                            // Application.Current's lookups reach the application only; an element's
                            // own ones its XAML too; another element's, any key of the program.
                            bool found = appKeys.Contains(key) || (receiver == "this" || receiver == null ? near.Contains(key) : receiver != "Current" && anyKeys.Contains(key));
                            if (!found)
                                missing.Add(file.Key + ": " + m.Value.Trim());
                        }
                    }
                    foreach (Match m in LiteralRegex.Matches(file.Value))
                    {
                        string text = m.Value.StartsWith("@") ? m.Value.Substring(2, m.Value.Length - 3).Replace("\"\"", "\"") : Regex.Unescape(m.Value.Substring(1, m.Value.Length - 2));
                        if (UriLike.IsMatch(text) && Regex.IsMatch(text, @"[/\\]"))
                            if (!Resolves(programs, text, text.StartsWith("..") && own != null ? Folder(own) : ""))
                                missing.Add(file.Key + ": " + m.Value);
                    }
                }
            }

            public void CheckTypes(List<string> missing)
            {
                foreach (string baml in docs.Keys)
                    foreach (XElement e in docs[baml].Descendants())
                    {
                        var names = e.Attributes().SelectMany(a => StaticMarkup.Matches(a.Value).Cast<Match>().Select(m => m.Groups[1].Value))
                            .Concat(e.Attributes("Command").Select(a => a.Value).Where(v => !v.StartsWith("{")))
                            .Concat(e.Name == Xaml + "Static" ? e.Attributes("Member").Select(a => a.Value) : Enumerable.Empty<string>());
                        // Unprefixed names (ApplicationCommands.Cancel) are WPF's own.
                        foreach (Match name in names.Select(n => QualifiedMember.Match(n)).Where(m => m.Success))
                        {
                            XNamespace ns = e.GetNamespaceOfPrefix(name.Groups[1].Value);
                            Match clr = ClrNamespace.Match(ns == null ? "" : ns.NamespaceName);
                            string assembly = clr.Groups[2].Success ? clr.Groups[2].Value : AssemblyName;
                            if (!clr.Success || !Stands(assembly, clr.Groups[1].Value + "." + name.Groups[2].Value, name.Groups[3].Value))
                                missing.Add(Path.GetDirectoryName(project) + "/" + xamlOf[baml] + ": " + name.Value);
                        }
                    }
            }

            /// <summary>
            /// The keys a XAML file defines, with those of the dictionaries it merges.
            /// </summary>
            IEnumerable<string> Keys(string baml, HashSet<string> seen, Program[] programs)
            {
                if (!seen.Add(baml))
                    return Enumerable.Empty<string>();
                var keys = docs[baml].Descendants().SelectMany(KeysOf).ToList();
                foreach (XElement merge in docs[baml].Descendants().Where(e => e.Name.LocalName == "ResourceDictionary" && e.Attribute("Source") != null))
                {
                    string name = Resolve(programs, merge.Attribute("Source").Value, Folder(baml), out Program owner);
                    if (owner != null && owner.docs.ContainsKey(name))
                        keys.AddRange(owner.Keys(name, seen, programs));
                }
                return keys;
            }

            static IEnumerable<string> KeysOf(XElement e)
            {
                XAttribute key = e.Attribute(Xaml + "Key");
                if (key != null && !key.Value.StartsWith("{"))
                    yield return key.Value;
            }

            string OwnXaml(string code)
            {
                string[] namespaces = Regex.Matches(code, @"\bnamespace\s+([\w.]+)").Cast<Match>().Select(m => m.Groups[1].Value + ".").Concat(new[] { "" }).ToArray();
                return Regex.Matches(code, @"\bclass\s+(\w+)").Cast<Match>().SelectMany(c => namespaces.Select(n => n + c.Groups[1].Value))
                    .Where(classXaml.ContainsKey).Select(c => classXaml[c]).FirstOrDefault();
            }

            /// <summary>
            /// Whether the URI names a resource of a program: from the folder of the naming XAML
            /// when relative, from the program's root when it starts with '/'.
            /// </summary>
            bool Resolves(Program[] programs, string uri, string folder)
            {
                string name = Resolve(programs, uri, folder, out Program owner);
                return owner != null && owner.Resources.Contains(name);
            }

            string Resolve(Program[] programs, string uri, string folder, out Program owner)
            {
                string path = uri.Replace('\\', '/');
                if (path.StartsWith("pack://application:,,,", StringComparison.OrdinalIgnoreCase))
                    path = path.Substring("pack://application:,,,".Length);
                owner = this;
                Match component = Regex.Match(path, "^/([^/;]+)(;[^/]*)?;component/(.*)$", RegexOptions.IgnoreCase);
                if (component.Success)
                {
                    owner = programs.FirstOrDefault(p => string.Equals(p.AssemblyName, component.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                    path = component.Groups[3].Value;
                }
                else if (!path.StartsWith("/"))
                    path = folder + path;
                var parts = new List<string>();
                foreach (string part in path.ToLowerInvariant().Split('/'))
                {
                    if (part == "..")
                    {
                        if (parts.Count > 0)
                            parts.RemoveAt(parts.Count - 1);
                    }
                    else if (part != "." && part != "")
                        parts.Add(part);
                }
                string resolved = string.Join("/", parts);
                return resolved.EndsWith(".xaml") ? resolved.Substring(0, resolved.Length - 5) + ".baml" : resolved;
            }

            static string Folder(string baml)
            {
                return baml.Contains("/") ? baml.Substring(0, baml.LastIndexOf('/') + 1) : "";
            }
        }

        /// <summary>
        /// A type of an assembly: the names of its fields and properties, and its base type
        /// (assembly, full name), null for none or a generic one.
        /// </summary>
        class TypeEntry
        {
            public HashSet<string> Members;
            public string BaseAssembly, BaseName;
        }

        static readonly Dictionary<string, Dictionary<string, TypeEntry>> typesOf = new Dictionary<string, Dictionary<string, TypeEntry>>();

        /// <summary>
        /// Whether the type stands in the assembly with the member, its own or a base's; a base in
        /// an assembly that cannot be read here (WPF's) is taken to hold it.
        /// </summary>
        static bool Stands(string assembly, string type, string member)
        {
            Dictionary<string, TypeEntry> types = TypesOf(assembly);
            TypeEntry entry;
            if (types == null || !types.TryGetValue(type, out entry))
                return false;
            while (!entry.Members.Contains(member))
            {
                if (entry.BaseName == null)
                    return false;
                types = TypesOf(entry.BaseAssembly);
                if (types == null)
                    return true;
                if (!types.TryGetValue(entry.BaseName, out entry))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The top-level types of a built assembly (beside the tests) or a framework one, read from
        /// its metadata; null when it cannot be found.
        /// </summary>
        static Dictionary<string, TypeEntry> TypesOf(string assembly)
        {
            Dictionary<string, TypeEntry> types;
            if (typesOf.TryGetValue(assembly, out types))
                return types;
            string path = new[] { ".dll", ".exe" }.Select(x => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assembly + x)).FirstOrDefault(File.Exists);
            if (path == null)
            {
                try
                {
                    path = Assembly.Load(assembly).Location;
                }
                catch (Exception)
                {
                    return typesOf[assembly] = null;
                }
            }
            types = new Dictionary<string, TypeEntry>();
            using (var pe = new PEReader(File.OpenRead(path)))
            {
                MetadataReader md = pe.GetMetadataReader();
                Func<StringHandle, StringHandle, string> full = (ns, name) => md.GetString(ns).Length == 0 ? md.GetString(name) : md.GetString(ns) + "." + md.GetString(name);
                foreach (TypeDefinition t in md.TypeDefinitions.Select(h => md.GetTypeDefinition(h)).Where(t => t.GetDeclaringType().IsNil))
                {
                    var entry = new TypeEntry
                    {
                        Members = new HashSet<string>(t.GetFields().Select(f => md.GetString(md.GetFieldDefinition(f).Name))
                            .Concat(t.GetProperties().Select(p => md.GetString(md.GetPropertyDefinition(p).Name))))
                    };
                    if (t.BaseType.IsNil)
                    {
                    }
                    else if (t.BaseType.Kind == HandleKind.TypeDefinition)
                    {
                        TypeDefinition b = md.GetTypeDefinition((TypeDefinitionHandle)t.BaseType);
                        entry.BaseAssembly = assembly;
                        entry.BaseName = full(b.Namespace, b.Name);
                    }
                    else if (t.BaseType.Kind == HandleKind.TypeReference)
                    {
                        TypeReference b = md.GetTypeReference((TypeReferenceHandle)t.BaseType);
                        entry.BaseAssembly = b.ResolutionScope.Kind == HandleKind.AssemblyReference ? md.GetString(md.GetAssemblyReference((AssemblyReferenceHandle)b.ResolutionScope).Name) : assembly;
                        entry.BaseName = full(b.Namespace, b.Name);
                    }
                    types[full(t.Namespace, t.Name)] = entry;
                }
            }
            return typesOf[assembly] = types;
        }

        /// <summary>
        /// The project's files of an item type, from its Include, Exclude and Remove patterns.
        /// </summary>
        static IEnumerable<string> Items(string project, string type)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Root(), project));
            string[] files = Files(dir, type == "Compile" ? "*.cs" : "*.xaml");
            var items = new List<string>();
            foreach (XElement item in XDocument.Load(Path.Combine(Root(), project)).Descendants().Where(e => e.Name.LocalName == type))
            {
                string include = (string)item.Attribute("Include"), exclude = (string)item.Attribute("Exclude"), remove = (string)item.Attribute("Remove");
                if (include != null)
                    items.AddRange(files.Where(f => Matches(include, f) && !(exclude != null && Matches(exclude, f))));
                if (remove != null)
                    items.RemoveAll(f => Matches(remove, f));
            }
            return items.Distinct();
        }

        static bool Matches(string patterns, string file)
        {
            return patterns.Split(';').Select(p => p.Trim()).Where(p => p.Length > 0).Any(p =>
            {
                string glob = Regex.Escape(p.Replace('\\', '/')).Replace(@"\*\*/", "(.*/)?").Replace(@"\*\*", ".*").Replace(@"\*", "[^/]*").Replace(@"\?", "[^/]");
                return Regex.IsMatch(file, "^" + glob + "$", RegexOptions.IgnoreCase);
            });
        }

        static string[] Files(string dir, string pattern)
        {
            return Directory.GetFiles(dir, pattern, SearchOption.AllDirectories)
                .Select(f => f.Substring(dir.Length + 1).Replace('\\', '/'))
                .Where(f => !f.StartsWith("bin/") && !f.StartsWith("obj/")).ToArray();
        }

        /// <summary>
        /// The identifier before the member the lookup calls ("Current", "this", an element), or
        /// null when it is called on the class itself.
        /// </summary>
        static string Receiver(string code, int index)
        {
            Match m = Regex.Match(code.Substring(Math.Max(0, index - 200), Math.Min(index, 200)), @"(\w+)\s*\.\s*$");
            return m.Success ? m.Groups[1].Value : null;
        }

        /// <summary>
        /// The text of a key expression: a literal, or the literals the file assigns to the name;
        /// nothing for a key the code computes (a parameter, a call).
        /// </summary>
        static IEnumerable<string> KeyValues(string code, string expression, int depth)
        {
            if (expression.EndsWith("\""))
                return new[] { expression.StartsWith("@") ? expression.Substring(2, expression.Length - 3).Replace("\"\"", "\"") : Regex.Unescape(expression.Substring(1, expression.Length - 2)) };
            if (depth > 3)
                return Enumerable.Empty<string>();
            string name = expression.Substring(expression.LastIndexOf('.') + 1);
            return Regex.Matches(code, @"(?<![\w.])" + Regex.Escape(name) + @"\s*=\s*(" + Literal + @"|[A-Za-z_][\w.]*)\s*;").Cast<Match>()
                .SelectMany(m => KeyValues(code, m.Groups[1].Value, depth + 1)).Distinct();
        }

        /// <summary>
        /// The code without its comments, and with its character literals blanked, so that the
        /// string literals stand alone.
        /// </summary>
        static string StripComments(string s)
        {
            var sb = new StringBuilder(s.Length);
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i], n = i + 1 < s.Length ? s[i + 1] : '\0';
                if (c == '/' && n == '/')
                {
                    while (i < s.Length && s[i] != '\n')
                        i++;
                }
                else if (c == '/' && n == '*')
                {
                    int end = s.IndexOf("*/", i + 2);
                    i = end < 0 ? s.Length : end + 2;
                    sb.Append(' ');
                }
                else if (c == '"' || c == '\'' || (c == '@' && n == '"'))
                {
                    bool verbatim = c == '@';
                    int j = verbatim ? i + 2 : i + 1;
                    while (j < s.Length && !(s[j] == (verbatim ? '"' : c) && !(verbatim && j + 1 < s.Length && s[j + 1] == '"')))
                        j += (!verbatim && s[j] == '\\') || (verbatim && s[j] == '"') ? 2 : 1;
                    sb.Append(c == '\'' ? "' '" : s.Substring(i, Math.Min(j + 1, s.Length) - i));
                    i = j + 1;
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            return sb.ToString();
        }
    }
}
