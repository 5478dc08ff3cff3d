// A stand-in of the outside package Xamarin.Essentials, written from the callers in 009: there is
// no browser or other app to hand an address to, so Launcher and Browser record each address they
// are asked to open, in order, for the host to read.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static List<Uri> OpenedUris { get; } = new List<Uri>();

        public static Task<bool> TryOpenAsync(Uri uri)
        {
            lock (OpenedUris) OpenedUris.Add(uri);
            return Task.FromResult(true);
        }
    }

    public static class Browser
    {
        public static List<Uri> OpenedUris { get; } = new List<Uri>();

        public static Task OpenAsync(string uri)
        {
            lock (OpenedUris) OpenedUris.Add(new Uri(uri));
            return Task.CompletedTask;
        }
    }
}
