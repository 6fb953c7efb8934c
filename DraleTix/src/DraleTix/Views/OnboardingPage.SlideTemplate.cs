/*
 * Builds, in code, the view tree for one onboarding carousel slide: a default layout with an
 * image, a title, body text and three permission buttons, and a second layout with a title, text
 * and three icon-and-text feature rows. Both layouts are always built, and bound visibility flags
 * on the binding context decide which parts show. Colors are looked up in the page's resources
 * first and then in the application's. Font sizes, margins and padding differ between Android and
 * iOS through PlatformValue, and every grid uses star-sized rows and columns, so proportions
 * rather than fixed sizes set the layout.
 */
using System;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using DraleTix.Resources;
using Xamarin.Forms;

namespace DraleTix.Views
{
    public partial class OnboardingPage : ContentPage
    {
        private sealed partial class CarouselItemsHolder
        {
            /// <summary>
            /// Returns a ContentView whose stack holds the default layout and the second layout's
            /// scroll view. Every binding path here is resolved against whatever binding context
            /// the view receives.
            /// </summary>
            internal object BuildContent()
            {
                var defaultLayout = new StackLayout();
                defaultLayout.SetBinding(VisualElement.IsVisibleProperty, "DefaultLayoutVisible");

                // Star rows 24/472/12/92/673 add up to 1273, so the image row gets 472/1273, about
                // 37% of the height. With HeightRequest 458 that is roughly 170 units. Rows 0 and
                // 2 stay empty as spacers.
                var slideGrid = new Grid
                {
                    MinimumHeightRequest = 400d,
                    HeightRequest = 458d,
                    RowDefinitions = { Row(24), Row(472), Row(12), Row(92), Row(673) }
                };
                // The columns 60/960/60 of slideOuterGrid add up to 1080, so this middle column
                // takes 960/1080, about 89% of the width, leaving about 5.6% on each side.
                Grid.SetColumn(slideGrid, 1);

                var slideImage = new SvgCachedImage();
                Grid.SetRow(slideImage, 1);
                slideImage.SetBinding(CachedImage.SourceProperty, "ImageUrl");
                slideImage.SetBinding(VisualElement.IsVisibleProperty, "ImageIsVisible");
                // Scale is bound, so the binding context can shrink or enlarge the image without
                // changing its row.
                slideImage.SetBinding(VisualElement.ScaleProperty, "Scale");
                slideGrid.Children.Add(slideImage);

                slideGrid.Children.Add(CreateTitleLabel(3));
                // On Android the body text is pulled up by 6 so it sits closer to the title. iOS
                // gets no offset.
                slideGrid.Children.Add(CreateContentLabel(4, new Thickness(0d, -6d, 0d, 0d), new Thickness(0d)));

                var slideOuterGrid = new Grid
                {
                    ColumnDefinitions = { Column(60), Column(960), Column(60) }
                };
                slideOuterGrid.Children.Add(slideGrid);

                defaultLayout.Children.Add(new ScrollView { Content = slideOuterGrid });

                var buttonGrid = new Grid
                {
                    MinimumHeightRequest = 80d,
                    ColumnDefinitions = { Column(60), Column(960), Column(60) }
                };
                // None of the three buttons sets a row, so all of them share row 0, column 1 of
                // the same cell. The bound visibility flags must keep overlapping buttons from
                // showing at once.
                buttonGrid.Children.Add(CreateButton(Strings.ob_ble_button, "ButtonLocationVisible", Page.OnLocationButtonClicked));
                buttonGrid.Children.Add(CreateButton(Strings.ob_notification_button, "ButtonNotificationVisible", Page.OnNotificationButtonClicked));
                buttonGrid.Children.Add(CreateButton(Strings.ob_battery_button, "ButtonBatteryVisible", Page.OnBatteryButtonClicked));
                defaultLayout.Children.Add(buttonGrid);

                // Rows 18/92/328 add up to 438. The title goes in row 1 and the body text in row
                // 2, and row 0 is a spacer.
                var slHeaderGrid = new Grid
                {
                    RowDefinitions = { Row(18), Row(92), Row(328) }
                };
                slHeaderGrid.Children.Add(CreateTitleLabel(1));
                slHeaderGrid.Children.Add(CreateContentLabel(2, new Thickness(0d, 0d, 0d, 0d), new Thickness(0d, 5d, 0d, 0d)));

                // Only the first feature row gets 15 units of vertical padding on iOS. On Android
                // all rows use the fixed padding inside CreateFeatureRow.
                var featureList = new StackLayout
                {
                    Children =
                    {
                        CreateFeatureRow("sl1.svg", Strings.ob_sl_sl1, new Thickness(0d, 15d)),
                        CreateFeatureRow("sl2.svg", Strings.ob_sl_sl2, new Thickness(0d)),
                        CreateFeatureRow("sl3.svg", Strings.ob_sl_sl3, new Thickness(0d))
                    }
                };

                var slContent = new StackLayout
                {
                    Children = { slHeaderGrid, new ScrollView { Content = featureList } }
                };
                Grid.SetColumn(slContent, 1);

                var slLayout = new Grid
                {
                    ColumnDefinitions = { Column(60), Column(960), Column(60) }
                };
                // Only this inner grid's visibility is bound. The ScrollView and StackLayout
                // around it stay in the tree even when it is hidden.
                slLayout.SetBinding(VisualElement.IsVisibleProperty, "SlLayoutVisible");
                slLayout.Children.Add(slContent);

                var slScroll = new ScrollView
                {
                    Content = new StackLayout { Children = { slLayout } }
                };

                var root = new ContentView
                {
                    Content = new StackLayout
                    {
                        Children = { defaultLayout, slScroll }
                    }
                };
                return root;
            }

            private Label CreateTitleLabel(int row)
            {
                // The negative top margin (-8 on Android, -5 on iOS) pulls the title up against
                // the row above it.
                var label = new Label
                {
                    TextColor = FindColor("onboarding_header_text_color"),
                    FontFamily = "SegoeUIBold",
                    Margin = PlatformValue(new Thickness(0d, -8d, 0d, 0d), new Thickness(0d, -5d, 0d, 0d)),
                    FontSize = PlatformValue(16d, 17d)
                };
                label.SetBinding(Label.TextProperty, "Title");
                Grid.SetRow(label, row);
                return label;
            }

            private Label CreateContentLabel(int row, Thickness androidMargin, Thickness iOSMargin)
            {
                var label = new Label
                {
                    TextColor = FindColor("onboarding_text_color"),
                    FontFamily = "SegoeUIBold",
                    Margin = PlatformValue(androidMargin, iOSMargin),
                    FontSize = PlatformValue(15d, 16d)
                };
                label.SetBinding(Label.TextProperty, "Content");
                Grid.SetRow(label, row);
                return label;
            }

            /// <summary>
            /// The text color is read once when the button is built. The background is a dynamic
            /// resource, so it follows later changes to "onboarding_button_color". The handler is
            /// attached to a new button on each call.
            /// </summary>
            private Button CreateButton(string text, string visibilityPath, EventHandler clicked)
            {
                var button = new Button
                {
                    TextColor = FindColor("onboarding_button_text_color"),
                    Text = text
                };
                Grid.SetColumn(button, 1);
                button.SetDynamicResource(VisualElement.BackgroundColorProperty, "onboarding_button_color");
                button.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
                button.Clicked += clicked;
                return button;
            }

            private Grid CreateFeatureRow(string imageFile, string text, Thickness iOSPadding)
            {
                // Columns 130/20/810 add up to 960, so the icon takes about 13.5% of the width,
                // then comes a narrow gap, then the text. On Android the vertical padding is fixed
                // at 8, and iOS uses the argument.
                var grid = new Grid
                {
                    MinimumHeightRequest = 80d,
                    ColumnDefinitions = { Column(130), Column(20), Column(810) },
                    Padding = PlatformValue(new Thickness(0d, 8d), iOSPadding)
                };

                // The icon is anchored to the top with a 10-unit top margin, so it stays level
                // with the first line of text when the label wraps.
                var image = new SvgCachedImage
                {
                    VerticalOptions = LayoutOptions.Start,
                    Margin = new Thickness(0d, 10d, 0d, 0d),
                    Source = ImageSource.FromFile(imageFile)
                };
                Grid.SetColumn(image, 0);
                grid.Children.Add(image);

                var label = new Label
                {
                    Text = text,
                    FontFamily = "SegoeUISemiBold",
                    TextColor = FindColor("onboarding_sl_description_text_color"),
                    FontSize = PlatformValue(15d, 16d)
                };
                Grid.SetColumn(label, 2);
                grid.Children.Add(label);

                return grid;
            }

            /// <summary>
            /// The page dictionary is checked only when it exists. Otherwise the application
            /// dictionary is indexed directly, so the key has to exist there and its value has to
            /// be a Color for the cast.
            /// </summary>
            private Color FindColor(string key)
            {
                if (Page.Resources != null && Page.Resources.TryGetValue(key, out var value))
                {
                    return (Color)value;
                }
                return (Color)Application.Current.Resources[key];
            }

            private static T PlatformValue<T>(T android, T iOS)
            {
                // On any platform other than Android or iOS this returns default(T): 0 for font
                // sizes and a zero Thickness for margins and padding.
                switch (Device.RuntimePlatform)
                {
                    case Device.Android:
                        return android;
                    case Device.iOS:
                        return iOS;
                    default:
                        return default(T);
                }
            }

            private static ColumnDefinition Column(double stars)
            {
                // The width is a share of the free space. For example, 60/960/60 splits the width
                // 1:16:1.
                return new ColumnDefinition { Width = new GridLength(stars, GridUnitType.Star) };
            }

            private static RowDefinition Row(double stars)
            {
                // The height is a share of the grid's height, in proportion to the other rows'
                // star values.
                return new RowDefinition { Height = new GridLength(stars, GridUnitType.Star) };
            }
        }
    }
}
