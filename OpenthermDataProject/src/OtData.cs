/*
 * Keeps one shared collection of OpenTherm errors for the GUI; SetOpenThermErrors sorts each new
 * batch by date and replaces the collection's contents on the main thread.
 */
using OpenthermDataProject.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace OpenthermDataProject
{
    /// <summary>
    /// Class for transfering repository data to GUI
    /// </summary>
    public class OtData
    {
        public ObservableCollection<OpenThermError> Errors { get; } = new ObservableCollection<OpenThermError>();

        static OtData instance;

        public static OtData GetInstance()
        {

            if (instance == null)
            {
                instance = new OtData();
            }
            return instance;
        }

        OtData()
        {
        }

        public void SetOpenThermErrors(List<OpenThermError> errors)
        {
            // null keeps the current list; an empty list clears it.
            if (errors == null) return;

            errors = errors.OrderBy(x => x.Date).ToList();

            // Bound views expect collection changes on the UI thread; the sorted copy is what gets
            // captured, so the caller's list keeps its order.
            Device.BeginInvokeOnMainThread(() =>
            {
                Errors.Clear();
                foreach (var error in errors)
                {
                    Errors.Add(error);
                }
            });
        }
    }
}
