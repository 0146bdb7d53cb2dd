// Plays the Android device for xm_Gps: starts MainActivity, turns each typed command into what the
// system or the GPS receiver would do, and after each prints every label's id and text.
using System.Globalization;
using Android.Content;
using Android.Locations;
using Android.Widget;
using xm_Gps;

var app = new MainActivity();
// GetSystemService keeps one manager per context, so lm is the same manager the activity gets, and
// calls on it reach the app's listeners.
var lm = (LocationManager)app.GetSystemService(Context.LocationService);
// This is the manager's single status object, so refilling status.InView below changes what the
// app reads on the next event.
var status = lm.GetGpsStatus(null);
string line;
while ((line = Console.ReadLine()) != null)
{
    // A blank line gives no words, so FirstOrDefault yields null and the line falls to the
    // unknown-command branch.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    double Number(int index) => double.Parse(words[index], CultureInfo.InvariantCulture);
    Console.WriteLine("> " + line);
    try
    {
        switch (words.FirstOrDefault())
        {
            case "launch":
                // Create then resume, as a launch does; pause or resume typed before launch does
                // nothing, since the activity is not yet created.
                app.PerformCreate(null);
                app.PerformResume();
                break;
            case "pause":
                app.PerformPause();
                break;
            case "resume":
                app.PerformResume();
                break;
            // Any other form, such as gps alone, is an unknown command.
            case "gps" when words.Length == 2 && (words[1] == "on" || words[1] == "off"):
                lm.SetTestProviderEnabled(LocationManager.GpsProvider, words[1] == "on");
                break;
            case "sats":
                // For example, sats 9 6 puts nine satellites in view with the first six used; a
                // missing count throws IndexOutOfRangeException and is reported as a bad command.
                int visible = int.Parse(words[1]), used = int.Parse(words[2]);
                status.InView.Clear();
                for (int i = 0; i < visible; i++)
                    status.InView.Add(new GpsSatellite(i < used));
                lm.SendGpsEvent(GpsEvent.SatelliteStatus);
                break;
            case "firstfix":
                status.TimeToFirstFix = int.Parse(words[1]);
                lm.SendGpsEvent(GpsEvent.FirstFix);
                break;
            case "fix":
                // The word fix alone sends a null location; otherwise the numbers are longitude,
                // latitude and altitude, in that order.
                var location = words.Length == 1 ? null : new Location { Longitude = Number(1), Latitude = Number(2), Altitude = Number(3) };
                lm.SetTestProviderLocation(LocationManager.GpsProvider, location);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                // continue skips the label printout below, as the bad-command branch does.
                continue;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("bad command: " + line);
        continue;
    }
    // Before launch no layout is loaded, so FindViewById gives null for every id and nothing is
    // printed.
    foreach (var field in typeof(Resource.Id).GetFields())
    {
        var label = app.FindViewById<TextView>((int)field.GetValue(null));
        if (label != null)
            Console.WriteLine($"{field.Name}: {label.Text}");
    }
}
