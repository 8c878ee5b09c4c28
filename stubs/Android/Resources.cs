// Stand-in for Android's resource system and layout inflation (aapt's R ids, the resource table,
// LayoutInflater's XML parsing, MenuInflater, the manifest). The app assembly embeds its resources
// with LogicalName "Resources/<folder>/<file>.xml" (file named as the Resource member, e.g.
// Resource.Layout.Login -> Resources/layout/Login.xml; strings in Resources/values/*.xml) and its
// manifest as "AndroidManifest.xml". Ids map to names by reflection over the app's Resource class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    internal static class Res
    {
        static Assembly app;
        static Dictionary<int, (string Kind, string Name)> byId;
        static Dictionary<string, int> byName;
        static Dictionary<string, string> strings;
        static XElement manifest;

        internal static Assembly App
        {
            get => app ??= Application.Context?.GetType().Assembly ?? throw new InvalidOperationException("no application is attached");
            set { app = value; byId = null; strings = null; manifest = null; }
        }

        static void Load()
        {
            if (byId != null) return;
            var ids = new Dictionary<int, (string, string)>();
            var names = new Dictionary<string, int>();
            var resource = App.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested)
                ?? throw new InvalidOperationException("the app has no Resource class");
            foreach (var kind in resource.GetNestedTypes().Where(k => k.Name != "Styleable"))
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var v = (int)f.GetValue(null);
                    var k = kind.Name.ToLowerInvariant();
                    ids.TryAdd(v, (k, f.Name));
                    names[k + "/" + f.Name] = v;
                }
            byName = names;
            byId = ids;
        }

        internal static string Name(int id) { if (id == 0) return null; Load(); return byId.TryGetValue(id, out var r) ? r.Name : null; }
        internal static int Id(string kind, string name) { Load(); return byName.TryGetValue(kind + "/" + name, out var v) ? v : 0; }

        internal static Stream Open(string logicalName) => App.GetManifestResourceStream(logicalName);

        internal static XElement Xml(int id, string kind)
        {
            Load();
            if (!byId.TryGetValue(id, out var r) || r.Kind != kind) throw new InvalidOperationException("0x" + id.ToString("x") + " is not a " + kind + " resource");
            var file = "Resources/" + kind + "/" + r.Name + ".xml";
            using var s = Open(file) ?? throw new FileNotFoundException("resource " + file + " is not embedded in " + App.GetName().Name);
            return XElement.Load(s);
        }

        // Attribute by local name, android: namespace first.
        internal static string Attr(XElement x, string name) =>
            (x.Attributes().FirstOrDefault(a => a.Name.LocalName == name && a.Name.NamespaceName.EndsWith("/android")) ?? x.Attributes().FirstOrDefault(a => a.Name.LocalName == name))?.Value;

        internal static string String(int id) => Str(Name(id) ?? throw new InvalidOperationException("no string resource 0x" + id.ToString("x")));

        internal static string Str(string name)
        {
            if (strings == null)
            {
                var all = new Dictionary<string, string>();
                foreach (var file in App.GetManifestResourceNames().Where(n => n.StartsWith("Resources/values/")))
                    using (var s = Open(file))
                        foreach (var e in XElement.Load(s).Elements("string"))
                            all[(string)e.Attribute("name")] = e.Value.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@");
                strings = all;
            }
            return strings.TryGetValue(name, out var v) ? v : throw new KeyNotFoundException("no string resource '" + name + "'");
        }

        // An attribute value: @string/x resolved, literal text as is.
        internal static string Text(string value)
        {
            if (value == null) return null;
            if (value.StartsWith("@string/")) return Str(value.Substring(8));
            return value.StartsWith("\\@") ? value.Substring(1) : value;
        }

        internal static int IdRef(string value)
        {
            if (value == null) return 0;
            var i = value.IndexOf("id/");
            // An id in the android: namespace, such as @android:id/list, yields 0 here, so the
            // view keeps no id. Android gives such a view the framework's id.
            return value.StartsWith("@") && i > 0 && !value.StartsWith("@android:") ? Id("id", value.Substring(i + 3)) : 0;
        }

        static XElement Manifest
        {
            get
            {
                if (manifest != null) return manifest;
                using var s = Open("AndroidManifest.xml");
                return manifest = s == null ? new XElement("manifest") : XElement.Load(s);
            }
        }
        internal static string Package => (string)Manifest.Attribute("package");
        internal static string VersionName => Attr(Manifest, "versionName");

        // The activity whose intent filter has category LAUNCHER, matched to an app type by class name.
        internal static Type LauncherFromManifest()
        {
            var a = Manifest.Descendants("activity").FirstOrDefault(e => e.Descendants("category").Any(c => Attr(c, "name") == "android.intent.category.LAUNCHER"));
            var name = a == null ? null : Attr(a, "name");
            if (name == null) return null;
            var simple = name.Substring(name.LastIndexOf('.') + 1);
            return App.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && (t.FullName == name || t.Name == simple));
        }
    }
}

namespace Android.Views
{
    // the element's attributes, as a custom view's constructor receives them
    internal sealed class AttributeSet : IAttributeSet
    {
        internal readonly XElement Xml;
        internal AttributeSet(XElement xml) { Xml = xml; }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var x = App.Res.Xml(resource, "layout");
            if (x.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InvalidOperationException("<merge> can be used only with a root to attach to");
                foreach (var c in x.Elements()) Add(root, Create(c, root));
                return root;
            }
            var v = Create(x, root);
            if (root != null && attachToRoot) { root.AddView(v); return root; }
            return v;
        }

        static void Add(ViewGroup parent, View child) { if (child != null) parent.AddView(child); }

        View Create(XElement x, ViewGroup parent)
        {
            var tag = x.Name.LocalName;
            var type = ViewType(tag, x.HasElements);
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            var view = ctor != null ? (View)ctor.Invoke(new object[] { context, new AttributeSet(x) })
                : (View)Activator.CreateInstance(type, context);
            Apply(view, x, parent);
            if (view is ViewGroup g) foreach (var c in x.Elements()) Add(g, Create(c, g));
            return view;
        }

        static void Apply(View v, XElement x, ViewGroup parent)
        {
            string A(string n) => App.Res.Attr(x, n);
            var id = App.Res.IdRef(A("id"));
            if (id != 0) v.Id = id;
            // A dimension such as "48dp" keeps only its leading digits, 48, with no density
            // conversion to pixels, and "@dimen/..." gives 0. A missing width or height means wrap
            // content here, while Android's inflater throws for it.
            int Size(string s) => s == null ? ViewGroup.LayoutParams.WrapContent : s is "match_parent" or "fill_parent" ? ViewGroup.LayoutParams.MatchParent
                : s == "wrap_content" ? ViewGroup.LayoutParams.WrapContent : int.TryParse(new string(s.TakeWhile(char.IsDigit).ToArray()), out var n) ? n : 0;
            v.LayoutParameters = parent is LinearLayout ? new LinearLayout.LayoutParams(Size(A("layout_width")), Size(A("layout_height")))
                : new ViewGroup.LayoutParams(Size(A("layout_width")), Size(A("layout_height")));
            v.Visibility = A("visibility") switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };
            if (A("enabled") == "false") v.Enabled = false;
            if (v is TextView t)
            {
                if (A("text") != null) t.Text = App.Res.Text(A("text"));
                if (A("hint") != null) t.Hint = App.Res.Text(A("hint"));
            }
            if (v is CompoundButton c && A("checked") == "true") c.Checked = true;
        }

        static Dictionary<string, Type> types;
        // Element names Android resolves to a class the stand-in has under another name.
        static readonly Dictionary<string, Type> aliases = new()
        {
            ["ImageButton"] = typeof(ImageView), ["Switch"] = typeof(CheckBox), ["RadioButton"] = typeof(CheckBox), ["ToggleButton"] = typeof(CheckBox),
            ["AutoCompleteTextView"] = typeof(EditText), ["MultiAutoCompleteTextView"] = typeof(EditText), ["Space"] = typeof(View),
        };

        static Type ViewType(string tag, bool hasChildren)
        {
            if (types == null)
            {
                var t = new Dictionary<string, Type>();
                foreach (var type in typeof(View).Assembly.GetTypes().Concat(App.Res.App.GetTypes()).Where(y => typeof(View).IsAssignableFrom(y) && !y.IsAbstract))
                {
                    t[type.FullName.Replace('+', '.').ToLowerInvariant()] = type;
                    var reg = type.GetCustomAttribute<Runtime.RegisterAttribute>();
                    if (reg != null) t[reg.Name.ToLowerInvariant()] = type;
                }
                types = t;
            }
            var simple = tag.Substring(tag.LastIndexOf('.') + 1);
            if (simple.StartsWith("AppCompat") && simple.Length > 9) return ViewType(simple.Substring(9), hasChildren);
            var key = tag.ToLowerInvariant();
            if (types.TryGetValue(key, out var found) || types.TryGetValue(key.Replace("android.view.", "android.views."), out found)) return found;
            if (!tag.Contains('.') && (types.TryGetValue("android.widget." + key, out found) || types.TryGetValue("android.views." + key, out found))) return found;
            if (aliases.TryGetValue(simple, out found)) return found;
            // A tag that matches no known type is inflated as a plain ViewGroup or View. Android
            // instead fails with an inflate exception for a class it cannot find.
            return hasChildren || simple.EndsWith("Layout") || simple.EndsWith("ScrollView") || simple.EndsWith("Group") || simple.EndsWith("Row") ? typeof(ViewGroup) : typeof(View);
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater() { }
        public void Inflate(int menuRes, IMenu menu)
        {
            var m = (Menu)menu;
            // Items of nested submenus are gathered into the one flat list, not into a submenu of
            // their own as Android's MenuInflater builds.
            foreach (var item in App.Res.Xml(menuRes, "menu").Descendants().Where(e => e.Name.LocalName == "item"))
                m.Items.Add(new MenuItem(App.Res.IdRef(App.Res.Attr(item, "id")), App.Res.Text(App.Res.Attr(item, "title")))
                { Visible = App.Res.Attr(item, "visible") != "false", Icon = App.Res.Attr(item, "icon")?.Split('/').Last() });
        }
    }

    public interface IMenu { IMenuItem FindItem(int id); }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetIcon(Graphics.Drawables.Drawable icon);
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new();
        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal MenuItem(int id, string title) { ItemId = id; Title = title; }
        public int ItemId { get; }
        internal string Title, Icon;
        internal bool Visible = true;
        public IMenuItem SetIcon(int iconRes) { Icon = App.Res.Name(iconRes); return this; }
        public IMenuItem SetIcon(Graphics.Drawables.Drawable icon) { Icon = icon?.Name; return this; }
    }
}
