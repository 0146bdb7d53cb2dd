// Stand-in for Mono.Android's app, content and widget types: no Android underneath, only what
// xm_Gps calls, and the host's calls (marked) that play the system.
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Widget;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }
}

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        public Intent(string action) => Action = action;

        public string Action { get; }
    }

    public class Context : Java.Lang.Object
    {
        public const string LocationService = "location";

        LocationManager locationManager;

        // Host side: where toasts and started activities are written.
        public TextWriter Out { get; set; } = Console.Out;

        public Java.Lang.Object GetSystemService(string name) => name == LocationService ? locationManager ??= new() : null;

        public string GetString(int resId)
        {
            string name = ResourceFields("String").First(f => (int)f.GetValue(null) == resId).Name;
            return XDocument.Load(ResourcePath("values", "Strings.xml")).Root.Elements("string")
                .First(e => (string)e.Attribute("name") == name).Value;
        }

        // The ids that aapt gave the app's resources, in its Resource.<kind> class.
        protected IEnumerable<FieldInfo> ResourceFields(string kind) =>
            GetType().Assembly.GetTypes().First(t => t.FullName.EndsWith(".Resource+" + kind)).GetFields();

        // The app's resource files, which its build copies beside it.
        protected static string ResourcePath(string folder, string file) => Path.Combine(AppContext.BaseDirectory, "Resources", folder, file);
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        readonly Dictionary<int, TextView> views = new();
        bool created;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        // Host side: the system's calls through the activity's life; none comes before it is created.
        public void PerformCreate(Bundle savedInstanceState)
        {
            created = true;
            OnCreate(savedInstanceState);
        }

        public void PerformResume()
        {
            if (created)
                OnResume();
        }

        public void PerformPause()
        {
            if (created)
                OnPause();
        }

        // Makes a TextView for each element of the layout that has an android:id.
        public void SetContentView(int layoutResID)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            string layout = ResourceFields("Layout").First(f => (int)f.GetValue(null) == layoutResID).Name;
            var ids = ResourceFields("Id").ToList();
            views.Clear();
            foreach (var element in XDocument.Load(ResourcePath("layout", layout + ".axml")).Descendants())
            {
                string id = (string)element.Attribute(android + "id");
                if (id != null)
                    views[(int)ids.First(f => f.Name == id.Substring(id.IndexOf('/') + 1)).GetValue(null)] = new TextView();
            }
        }

        public T FindViewById<T>(int id) where T : class => views.GetValueOrDefault(id) as T;

        public void StartActivityForResult(Intent intent, int requestCode) => Out.WriteLine(intent.Action);
    }
}

namespace Android.Widget
{
    public class TextView : Java.Lang.Object
    {
        public string Text { get; set; } = "";
    }

    public enum ToastLength
    {
        Long
    }

    public class Toast : Java.Lang.Object
    {
        Context context;
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new() { context = context, text = text };

        public void Show() => context.Out.WriteLine(text);
    }
}
