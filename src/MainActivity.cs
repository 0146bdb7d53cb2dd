/*
 * Shows live GPS data on one screen: longitude, latitude, altitude, how many satellites are
 * visible and used, the time to first fix, and a reverse-geocoded street address. OnCreate loads
 * the layout, binds the labels, gets the LocationManager, opens the location settings screen if
 * the GPS provider is off, and registers the activity as both a location listener and a GPS status
 * listener. OnLocationChanged fills in the position and satellite counts, then awaits the Geocoder
 * and writes the address into labstatus. OnGpsStatusChanged refreshes the satellite counts and the
 * first-fix time. OnPause removes both listeners and OnResume registers them again.
 */
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace xm_Gps
{
    [Activity(Label = "xm_Gps", MainLauncher = true)]
    public class MainActivity : Android.App.Activity, ILocationListener, GpsStatus.IListener
    {
        /// <summary>
        /// Labels bound by InitView; they are null until InitView has run after SetContentView.
        /// </summary>
        TextView keyong, keshi, haiba, shijian, jd, wd, labstatus;
        /// <summary>
        /// Set in OnCreate and used by every callback and by OnPause and OnResume; Android calls
        /// OnCreate before these, so it is never read unset.
        /// </summary>
        LocationManager lm;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Main);
            // Must follow SetContentView, because FindViewById searches the layout that call
            // inflated.
            InitView();

            lm = (LocationManager)GetSystemService(Context.LocationService);
            // 如果gps无法使用
            if (!lm.IsProviderEnabled(LocationManager.GpsProvider))
            {
                // The settings screen opens without waiting; registration below still runs whether
                // or not the user enables GPS.
                Toast.MakeText(this, "Open GPS...", ToastLength.Long).Show();
                // 转到手机设置界面，用户设置GPS
                Intent intent = new Intent(global::Android.Provider.Settings.ActionLocationSourceSettings);
                // 设置完成后返回到原来的界面
                StartActivityForResult(intent, 0);
            }
            // A minimum time of 0 and a minimum distance of 0 ask for every update the GPS
            // provider produces.
            lm.RequestLocationUpdates(LocationManager.GpsProvider, 0, 0, this);
            lm.AddGpsStatusListener(this);
        }

        async void run()
        {
        }

        /// <summary>
        /// 初始化各个控件
        /// </summary>
        private void InitView()
        {
            keyong = FindViewById<TextView>(Resource.Id.labkeyong);
            keshi = FindViewById<TextView>(Resource.Id.labkeshi);
            haiba = FindViewById<TextView>(Resource.Id.labhaiba);
            shijian = FindViewById<TextView>(Resource.Id.labtime);
            jd = FindViewById<TextView>(Resource.Id.labjd);
            wd = FindViewById<TextView>(Resource.Id.labwd);
            labstatus = FindViewById<TextView>(Resource.Id.labstatus);
            labstatus.Text = GetString(Resource.String.start);
        }

        /// <summary>
        /// Last reported fix; ReverseGeocodeCurrentLocation reads it, so it must be set before that
        /// call.
        /// </summary>
        Location _currentLocation;

        /// <summary>
        /// 当设备位置改变，及时显示在界面上
        /// </summary>
        public async void OnLocationChanged(Location location)
        {
            _currentLocation = location;
            // A null location clears the six data labels but leaves labstatus as it was.
            if (_currentLocation == null)
            {
                keyong.Text = "";
                keshi.Text = "";
                haiba.Text = "";
                shijian.Text = "";
                jd.Text = "";
                wd.Text = "";
            }
            else
            {
                labstatus.Text = GetString(Resource.String.end);
                // Six decimals, so a longitude of 116.3975 shows as "116.397500".
                jd.Text = string.Format("{0:f6}", _currentLocation.Longitude);
                wd.Text = string.Format("{0:f6}", _currentLocation.Latitude);
                GpsStatus gpsStatus = lm.GetGpsStatus(null);
                Java.Lang.IIterable satellites = gpsStatus.Satellites;
                var iterator = satellites.Iterator();
                var visiblesatellite = 0;
                var usedsatellite = 0;
                var maxsatellites = gpsStatus.MaxSatellites;
                // Counting stops at MaxSatellites: with 12 satellites reported and a maximum of
                // 10, keshi shows 10, and used satellites are counted only among those 10.
                while (iterator.HasNext && (visiblesatellite < maxsatellites))    // user      visible
                {
                    visiblesatellite++;
                    // Next returns a Java object, which must be cast through JavaCast before
                    // UsedInFix can be called.
                    GpsSatellite oSat = iterator.Next().JavaCast<GpsSatellite>();
                    if (oSat.UsedInFix()) usedsatellite++;
                }
                keshi.Text = visiblesatellite.ToString();
                keyong.Text = usedsatellite.ToString();
                haiba.Text = String.Format("{0:f2}", location.Altitude);
                // The method is async void, so this await returns control to the UI; when the
                // address arrives it replaces the "end" text set above, and if no address comes
                // back labstatus keeps that text.
                DisplayAddress(await ReverseGeocodeCurrentLocation());
            }
        }

        /// <param name="provider"></param>
        public void OnProviderDisabled(string provider)
        {
            labstatus.Text = "OnProviderDisabled";
        }

        /// <param name="provider"></param>
        public void OnProviderEnabled(string provider)
        {
        }


        /// <summary>
        /// 监听器
        /// </summary>
        /// <param name="e"></param>
        public void OnGpsStatusChanged(GpsEvent e)
        {
            GpsStatus gpsStatus = lm.GetGpsStatus(null);

            switch (e)
            {
                case GpsEvent.FirstFix:
                    // TimeToFirstFix is in milliseconds; 34567 becomes 34.567 and shows as "34.57"
                    // seconds.
                    shijian.Text = String.Format("{0:f2}", gpsStatus.TimeToFirstFix / 1000.0);
                    break;

                case GpsEvent.SatelliteStatus:
                    // Below code accesses satellites
                    if (gpsStatus != null)
                    {
                        Java.Lang.IIterable satellites = gpsStatus.Satellites;
                        var iterator = satellites.Iterator();
                        int visiblesatellite = 0, usedsatellite = 0;
                        // Unlike OnLocationChanged, this loop counts every satellite in the list
                        // with no MaxSatellites cap.
                        while (iterator.HasNext)      // user visible
                        {
                            visiblesatellite++;
                            GpsSatellite oSat = iterator.Next().JavaCast<GpsSatellite>();
                            // if it's being used in a fix
                            if (oSat.UsedInFix())
                                usedsatellite++;
                        }

                        keshi.Text = visiblesatellite.ToString();
                        keyong.Text = usedsatellite.ToString();
                    }
                    break;

                case GpsEvent.Started:
                    break;
                case GpsEvent.Stopped:
                    break;
            }
        }



        public void OnStatusChanged(string provider, Android.Locations.Availability status, Bundle extras)
        {
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Re-registers both listeners with the same settings used in OnCreate.
            lm.RequestLocationUpdates(LocationManager.GpsProvider, 0, 0, this);
            lm.AddGpsStatusListener(this);
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Both listeners are removed here, and OnResume adds them again.
            lm.RemoveUpdates(this);
            lm.RemoveGpsStatusListener(this);
        }


        private async Task<Address> ReverseGeocodeCurrentLocation()
        {
            Geocoder geocoder = new Geocoder(this);
            // Asks for up to 10 candidate addresses for the stored fix, but only the first is
            // used.
            IList<Address> addressList = await geocoder.GetFromLocationAsync(
                                    _currentLocation.Latitude, _currentLocation.Longitude, 10);

            return addressList.FirstOrDefault();
        }

        private void DisplayAddress(Address address)
        {
            if (address != null)
            {
                StringBuilder deviceAddress = new StringBuilder();
                for (int i = 0; i <= address.MaxAddressLineIndex; i++)
                    deviceAddress.AppendLine(address.GetAddressLine(i));

                labstatus.Text = deviceAddress.ToString();
            }
        }
    }
}
