/*
 * Drives a four-slide carousel through one bindable Position. Assigning a new Position raises
 * change notifications for Position and for both visibility flags derived from it, and it fires
 * LastOnboardingViewAppearing on arrival at the final index. Assigning the current value does
 * nothing, so the event can't fire twice in a row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using DraleTix.Resources;
using Xamarin.Forms;

/// <summary>
/// The onboarding slides: security levels, notifications, battery and, last, location. Next moves one slide on,
/// Skip jumps to the last; the last slide hides the skip button and the dots.
/// </summary>
public class OnboardingViewModel : INotifyPropertyChanged
{
    private int position;

    public OnboardingViewModel()
    {
        Items = new List<OnboardingItem>
        {
            new OnboardingItem { Title = Strings.ob_sl_title, Content = Strings.ob_sl_content, SlLayoutVisible = true },
            new OnboardingItem { Title = Strings.ob_notification_title, Content = Strings.ob_notification_content, ImageUrl = "notification.svg", ButtonNotificationVisible = true },
            new OnboardingItem { Title = Strings.ob_battery_title, Content = Strings.ob_battery_content, ImageUrl = "battery.svg", ButtonBatteryVisible = true },
            new OnboardingItem { Title = Strings.ob_location_title, Content = Strings.ob_location_content, ImageUrl = "location.svg", ButtonLocationVisible = true }
        };
        // Math.Min clamps the step: with four items, Next on position 3 sets 3 again, which the
        // setter ignores.
        NextCommand = new Command(() => Position = Math.Min(Position + 1, Items.Count - 1));
        // Skip from slide 0 jumps straight to index 3 and fires the last-slide event; Skip from
        // the last slide changes nothing.
        SkipCommand = new Command(() => Position = Items.Count - 1);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raised each time the last slide is reached.
    /// </summary>
    public event EventHandler LastOnboardingViewAppearing;

    public IList<OnboardingItem> Items { get; }

    public string ToolbarTitleText => Strings.ob_toolbar_subtitle;

    public string SkipButtonText => Strings.ob_skip;

    public string NextButtonText => Strings.ob_next;

    public ICommand SkipCommand { get; }

    public ICommand NextCommand { get; }

    public bool SkipButtonVisibility => Position < Items.Count - 1;

    public bool IndicatorViewVisibility => Position < Items.Count - 1;

    public int Position
    {
        get { return position; }
        set
        {
            // The equality check stops a two-way binding that echoes the position back from
            // repeating the notifications and the event.
            if (position == value)
            {
                return;
            }

            position = value;
            OnPropertyChanged();
            // Both visibility properties are computed, so views refresh them only because their
            // names are raised here.
            OnPropertyChanged(nameof(SkipButtonVisibility));
            OnPropertyChanged(nameof(IndicatorViewVisibility));
            if (position == Items.Count - 1)
            {
                LastOnboardingViewAppearing?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// CallerMemberName fills in "Position" when the setter calls this without an argument.
    /// </summary>
    private void OnPropertyChanged([CallerMemberName] string name = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}

/// <summary>
/// One slide: its texts and image, and which layout and button it shows.
/// </summary>
public class OnboardingItem
{
    public string Title { get; set; }

    public string Content { get; set; }

    /// <summary>
    /// The file names assigned in the view model's list convert to ImageSource through its implicit
    /// conversion from string.
    /// </summary>
    public ImageSource ImageUrl { get; set; }

    /// <summary>
    /// False for the first slide, which sets no image.
    /// </summary>
    public bool ImageIsVisible => ImageUrl != null;

    public double Scale { get; set; } = 1;

    public bool SlLayoutVisible { get; set; }

    /// <summary>
    /// Exactly one of the two layouts shows: the first slide uses the security-level layout and the
    /// other slides use the default one.
    /// </summary>
    public bool DefaultLayoutVisible => !SlLayoutVisible;

    public bool ButtonLocationVisible { get; set; }

    public bool ButtonNotificationVisible { get; set; }

    public bool ButtonBatteryVisible { get; set; }
}
