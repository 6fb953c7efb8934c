/*
 * A reusable header bar built in code as a three-column grid: a tappable navigation image, a title
 * label that stretches, and a right-hand icon. Every child binds back to this view's own bindable
 * properties, so a page can set them from XAML or code and the bar updates at once.
 * NavigationIconBack decides what a tap on the navigation image does.
 */
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;

namespace DraleTix.Templates
{
    /// <summary>
    /// A page's title bar: the navigation icon, the title and the Bluetooth state icon.
    /// </summary>
    public class SettingsHeader : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SettingsHeader));

        public static readonly BindableProperty TitleBackgroundColorProperty = BindableProperty.Create(nameof(TitleBackgroundColor), typeof(Color), typeof(SettingsHeader), Color.Default);

        public static readonly BindableProperty TitleTextColorProperty = BindableProperty.Create(nameof(TitleTextColor), typeof(Color), typeof(SettingsHeader), Color.Default);

        /// <summary>
        /// The default is the menu image, and it does not change with NavigationIconBack, so a page
        /// that sets the flag should also supply a back image, as NotificationSettingsPage does.
        /// </summary>
        public static readonly BindableProperty NavigationIconProperty = BindableProperty.Create(nameof(NavigationIcon), typeof(ImageSource), typeof(SettingsHeader), ImageSource.FromFile("navigation_menu.svg"));

        public static readonly BindableProperty NavigationIconBackProperty = BindableProperty.Create(nameof(NavigationIconBack), typeof(bool), typeof(SettingsHeader), false);

        /// <summary>
        /// BLEIcon has no default, so the right-hand column stays empty until a source is set;
        /// nothing in this view reads the Bluetooth state.
        /// </summary>
        public static readonly BindableProperty BLEIconProperty = BindableProperty.Create(nameof(BLEIcon), typeof(ImageSource), typeof(SettingsHeader));

        public SettingsHeader()
        {
            var navigationImage = new SvgCachedImage { WidthRequest = 24 };
            // Binding with source: this ties the image to this view's property instead of to the
            // inherited BindingContext, which is usually the page's view model.
            navigationImage.SetBinding(Image.SourceProperty, new Binding(nameof(NavigationIcon), source: this));
            var navigationTap = new TapGestureRecognizer();
            navigationTap.Tapped += (sender, e) => OnNavigationIconTapped();
            navigationImage.GestureRecognizers.Add(navigationTap);

            var titleLabel = new Label { VerticalTextAlignment = TextAlignment.Center, FontSize = 20 };
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            titleLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(TitleTextColor), source: this));
            // The navigation image stays in the implicit column 0. The title takes column 1, the
            // star column, so it fills the space left by the two auto-sized icons.
            Grid.SetColumn(titleLabel, 1);

            var bleImage = new SvgCachedImage { WidthRequest = 24 };
            bleImage.SetBinding(Image.SourceProperty, new Binding(nameof(BLEIcon), source: this));
            Grid.SetColumn(bleImage, 2);

            var grid = new Grid
            {
                HeightRequest = 56,
                Padding = new Thickness(16, 0),
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                Children = { navigationImage, titleLabel, bleImage }
            };
            // With Color.Default the grid sets no background of its own, so the page background
            // shows through until a color is given.
            grid.SetBinding(BackgroundColorProperty, new Binding(nameof(TitleBackgroundColor), source: this));
            Content = grid;
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Color TitleBackgroundColor
        {
            get { return (Color)GetValue(TitleBackgroundColorProperty); }
            set { SetValue(TitleBackgroundColorProperty, value); }
        }

        public Color TitleTextColor
        {
            get { return (Color)GetValue(TitleTextColorProperty); }
            set { SetValue(TitleTextColorProperty, value); }
        }

        public ImageSource NavigationIcon
        {
            get { return (ImageSource)GetValue(NavigationIconProperty); }
            set { SetValue(NavigationIconProperty, value); }
        }

        public bool NavigationIconBack
        {
            get { return (bool)GetValue(NavigationIconBackProperty); }
            set { SetValue(NavigationIconBackProperty, value); }
        }

        public ImageSource BLEIcon
        {
            get { return (ImageSource)GetValue(BLEIconProperty); }
            set { SetValue(BLEIconProperty, value); }
        }

        /// <summary>
        /// A back icon returns to the previous page; the menu icon opens the flyout.
        /// </summary>
        private void OnNavigationIconTapped()
        {
            if (NavigationIconBack)
            {
                // The returned task is not awaited, so the tap handler returns before the pop
                // finishes.
                Navigation.PopAsync();
            }
            else
            {
                // Shell.Current is the AppShell set as MainPage; its flyout lists home, settings
                // and about, but not onboarding.
                Shell.Current.FlyoutIsPresented = true;
            }
        }
    }
}
