/*
 * Builds the hour and minute choices of a time picker as strings. Setting MinutesIncrement or
 * MaxHourNumber raises a change notification for the matching list, so bound views read it again,
 * and each read builds a fresh collection.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Essentials;

namespace SharedProjectQuamemex.SkiasVisuals.ViewModels;

public class SkiaTimePickerViewModel : ViewModelBaseForSharedProject
{
   private int _minutesIncrement = 0;
   private int _maxHourNumber = 23;

   private ObservableCollection<string>? _minutesStrings;
   private ObservableCollection<string>? _hoursStrings;

   public int MinutesIncrement
   {
      set
      {
         _minutesIncrement = value;
         RaisePropertyChanged(nameof(MinutesStrings));
      }
      get => _minutesIncrement;
   }

   public int MaxHourNumber
   {
      set
      {
         _maxHourNumber = value;
         RaisePropertyChanged(nameof(HoursStrings));
      }
      get => _maxHourNumber;
   }

   public ObservableCollection<string> MinutesStrings
   {
      get
      {
         var result = new ObservableCollection<string>();
         // An increment below 1 would make the loop below run forever, so only "00" is offered.
         if (MinutesIncrement < 1)
         {
            result.Add(GetMinutesString(0));
            return result;
         }

         // With an increment of 15 this gives 00, 15, 30 and 45; values stay below 60.
         for (int i = 0; i < 60; i+=MinutesIncrement)
         {
            result.Add(GetMinutesString(i));
         }

         _minutesStrings = result;

         return _minutesStrings;
      }
   }

   public ObservableCollection<string> HoursStrings
   {
      get
      {
         var result = new ObservableCollection<string>();
         // The upper bound is inclusive, so the default 23 yields 24 entries, 0 to 23, without
         // zero padding.
         for (int i = 0; i <= MaxHourNumber; i++)
         {
            result.Add(i.ToString());
         }

         _hoursStrings = result;
         return _hoursStrings;
      }
   }

   /// <summary>
   /// Pads single digits to two characters, so 5 becomes "05".
   /// </summary>
   private static string GetMinutesString(int minute)
   {
      if (minute < 10)
      {
         return "0" + minute.ToString();
      }
      return minute.ToString();
   }

}
