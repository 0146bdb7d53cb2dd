/*
 * Checks MainActivity's labels and output by driving it through the stubs' host-side calls, which
 * play the GPS receiver and the system. Each test launches a fresh activity, feeds it fixes,
 * satellites and receiver events through the activity's own location manager, then reads the
 * labels by resource id. Satellites only fills the shared status, and the app sees those
 * satellites on the next fix or status event.
 */
using Android.Content;
using Android.Locations;
using Android.Widget;
using xm_Gps;
using Xunit;

public class MainActivityTests
{
    const string Start = "Searching for satellites...", End = "Position fixed";
    /// <summary>
    /// xUnit makes a new instance for each test, so no manager state carries over between tests;
    /// Out is a StringWriter so toasts and started activities can be compared as text.
    /// </summary>
    readonly MainActivity app = new MainActivity { Out = new StringWriter() };

    LocationManager Gps => (LocationManager)app.GetSystemService(Context.LocationService);

    void Launch()
    {
        app.PerformCreate(null);
        app.PerformResume();
    }

    void Fix(double longitude, double latitude, double altitude)
    {
        Gps.SetTestProviderLocation(LocationManager.GpsProvider, new Location { Longitude = longitude, Latitude = latitude, Altitude = altitude });
    }

    /// <summary>
    /// For example, (9, 6) adds nine satellites with the first six used in the fix; it adds to
    /// those already there and sends no event.
    /// </summary>
    void Satellites(int visible, int used)
    {
        for (int i = 0; i < visible; i++)
            Gps.GetGpsStatus(null).InView.Add(new GpsSatellite(i < used));
    }

    string Label(int id) => app.FindViewById<TextView>(id).Text;

    // Used, visible, altitude, time to first fix, longitude, latitude, status.
    string[] Labels() => new[] { Resource.Id.labkeyong, Resource.Id.labkeshi, Resource.Id.labhaiba, Resource.Id.labtime,
        Resource.Id.labjd, Resource.Id.labwd, Resource.Id.labstatus }.Select(Label).ToArray();

    [Fact]
    public void LaunchShowsTheStartString()
    {
        Launch();
        Assert.Equal(new[] { "", "", "", "", "", "", Start }, Labels());
        Assert.Equal("", app.Out.ToString());
    }

    [Fact]
    public void GpsOffAtLaunchOpensTheLocationSettings()
    {
        Gps.SetTestProviderEnabled(LocationManager.GpsProvider, false);
        Launch();
        Assert.Equal("Open GPS...\nandroid.settings.LOCATION_SOURCE_SETTINGS\n", app.Out.ToString());
    }

    [Fact]
    public void AFixShowsItsReadingsAndANullOneClearsThem()
    {
        Launch();
        Satellites(9, 6);
        Fix(-30.5, 10.25, 43.5);
        // Nine visible and six used give 6 and 9. The altitude has two decimals and the
        // coordinates six. The time label stays empty because no FirstFix event was sent.
        Assert.Equal(new[] { "6", "9", "43.50", "", "-30.500000", "10.250000", End }, Labels());
        Gps.SetTestProviderLocation(LocationManager.GpsProvider, null);
        // A null fix empties the readings but leaves the status at End.
        Assert.Equal(new[] { "", "", "", "", "", "", End }, Labels());
    }

    [Theory]
    [InlineData(116.3975, 39.9088, "Tiananmen Square\nDongcheng, Beijing, China\n")]
    [InlineData(0, 0, End)]
    public void AFixShowsTheAddressOfItsPlaceIfAny(double longitude, double latitude, string status)
    {
        Launch();
        Fix(longitude, latitude, 0);
        // The test expects the address lines of a place within 1 km in places.txt, each ending in
        // a newline, and End where no place is that near.
        Assert.Equal(status, Label(Resource.Id.labstatus));
    }

    [Fact]
    public void GpsEventsShowTimeToFirstFixAndSatellites()
    {
        Launch();
        Gps.GetGpsStatus(null).TimeToFirstFix = 12345;
        Gps.SendGpsEvent(GpsEvent.FirstFix);
        Satellites(9, 6);
        Gps.SendGpsEvent(GpsEvent.SatelliteStatus);
        // A time to first fix of 12345 is expected as 12.35; the status event alone, with no fix,
        // sets the satellite counts.
        Assert.Equal(new[] { "6", "9", "", "12.35", "", "", Start }, Labels());
    }

    [Fact]
    public void AFixCountsNoMoreThanMaxSatellitesVisible()
    {
        Launch();
        Gps.GetGpsStatus(null).MaxSatellites = 4;
        Satellites(9, 6);
        Fix(1, 2, 3);
        // With MaxSatellites at 4, nine satellites in view are shown as 4.
        Assert.Equal("4", Label(Resource.Id.labkeshi));
    }

    [Fact]
    public void GpsSwitchedOffShowsOnProviderDisabled()
    {
        Launch();
        Gps.SetTestProviderEnabled(LocationManager.GpsProvider, false);
        Assert.Equal("OnProviderDisabled", Label(Resource.Id.labstatus));
    }

    [Fact]
    public void PauseStopsTheFixesAndGpsEventsUntilResume()
    {
        Launch();
        app.PerformPause();
        Fix(1, 2, 3);
        Satellites(9, 6);
        Gps.SendGpsEvent(GpsEvent.SatelliteStatus);
        Assert.Equal(new[] { "", "" }, new[] { Label(Resource.Id.labjd), Label(Resource.Id.labkeshi) });
        app.PerformResume();
        Gps.SendGpsEvent(GpsEvent.SatelliteStatus);
        // The satellites added while paused are counted on the first event after resume.
        Assert.Equal("9", Label(Resource.Id.labkeshi));
        Fix(5, 6, 7);
        Assert.Equal("5.000000", Label(Resource.Id.labjd));
    }
}
