// A stand-in of the outside package Xamarin.Essentials, written from the callers in SharedProjectQuamemex: there is
// no browser or other app to hand an address to, so Launcher and Browser tell on standard error
// which address the phone would open.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            Console.Error.WriteLine("(opens " + uri + ")");
            return Task.FromResult(true);
        }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            Console.Error.WriteLine("(browser: " + uri + ")");
            return Task.CompletedTask;
        }
    }
}
