// Stands in for Xamarin.Forms' Android platform, which doesn't run here: what Forms.Init would give
// Xamarin.Forms on a portrait Android phone. Main-thread calls run at once; nothing is drawn.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AndroidHost
{
    static class Platforma
    {
        public static void Init()
        {
            Device.PlatformServices = new UslugiPlatformy();
            Device.Info = new TelefonPionowo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, ZasobySystemowe>();
            // On Android the app's personal folder always exists; here it is $HOME/Documents, which
            // GetFolderPath gives as "" while it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
        }
    }

    class UslugiPlatformy : IPlatformServices
    {
        public bool IsInvokeRequired => false;
        public string RuntimePlatform => Device.Android;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => action();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// Every view measures as 0 by 0 here, where Android measures the native control for its
        /// content.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        public Ticker CreateTicker() => new TickerBezAnimacji();
        public void OpenUriAction(Uri uri) => Console.WriteLine("Otwórz adres: " + uri);
        /// <summary>
        /// Throws here, where Android fetches the stream at the address.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        /// <summary>
        /// Throws here, where Android calls the callback on the main thread at each interval until
        /// it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
    }

    // Animations are not drawn, so the ticker never ticks.
    class TickerBezAnimacji : Ticker
    {
        protected override void EnableTimer() { }
        protected override void DisableTimer() { }
    }

    class TelefonPionowo : DeviceInfo
    {
        public TelefonPionowo()
        {
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    class ZasobySystemowe : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
