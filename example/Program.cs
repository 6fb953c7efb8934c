// Plays Android's part: installs the app on the stand-in phone, launches MainActivity with the launcher intent as
// tapping the app's icon would, and prints what the screen then shows.
using System;
using Android.Content;
using AndroidHost;

Phone.Install(typeof(MainActivity).Assembly);
Phone.StartActivity(Phone.LauncherIntent());

var page = Phone.CurrentPage;
Console.WriteLine("Activity: " + Phone.CurrentActivity.GetType().Name);
Console.WriteLine("Page: " + page.GetType().Name);
Console.WriteLine("Title: " + page.Title);
