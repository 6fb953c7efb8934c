/*
 * Builds the onboarding page's whole visual tree in code: a shadowed title bar, a non-looping
 * carousel of items, and a bottom bar that puts the carousel's page indicator between skip and
 * next buttons. Colors come from the application's resource dictionary, while text, visibility,
 * position, items and commands come from path bindings to an OnboardingViewModel that becomes the
 * page's binding context at the end. Named elements are registered in the page's name scope and
 * also stored in page fields. Carousel item views come from a template whose loader is handed to a
 * CarouselItemsHolder.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraleTix.Views
{
    public partial class OnboardingPage : ContentPage
    {
        /// <summary>
        /// Each resource lookup below is cast to Color, so a missing key throws
        /// KeyNotFoundException and a value that is not a Color throws InvalidCastException while
        /// the page is being built.
        /// </summary>
        private void BuildLayout()
        {
            double titleFontSize = Device.RuntimePlatform == Device.iOS ? 19d : 18d;
            double subtitleFontSize = Device.RuntimePlatform == Device.iOS ? 15d : 14d;
            // Thickness takes left, top, right, bottom. On iOS, Skip gets 25 on its right and Next
            // gets 25 on its left, which pushes both away from the indicator between them. On
            // other platforms, both get 10 left, 5 top and 10 bottom.
            Thickness skipMargin = Device.RuntimePlatform == Device.iOS
                ? new Thickness(0d, 0d, 25d, 0d)
                : new Thickness(10d, 5d, 0d, 10d);
            Thickness nextMargin = Device.RuntimePlatform == Device.iOS
                ? new Thickness(25d, 0d, 0d, 0d)
                : new Thickness(10d, 5d, 0d, 10d);

            var rootLayout = new StackLayout();

            var title = new Label
            {
                StyleId = "title",
                TextColor = (Color)Application.Current.Resources["onboarding_title_bar_text_color"],
                Text = DraleTix.Resources.Strings.ob_toolbar_title,
                FontSize = titleFontSize
            };
            Grid.SetRow(title, 0);

            // The negative top margin pulls the subtitle 11 units up toward the title in the row
            // above.
            var subtitle = new Label
            {
                StyleId = "OBSubtitle",
                Margin = new Thickness(0d, -11d, 0d, 0d),
                TextColor = (Color)Application.Current.Resources["onboarding_title_bar_text_color"],
                FontSize = subtitleFontSize
            };
            Grid.SetRow(subtitle, 1);
            // This path binding resolves only after BindingContext is set at the end of the
            // method. The page title binds to the same property.
            subtitle.SetBinding(Label.TextProperty, "ToolbarTitleText");

            // The star rows split the height 92 to 88 out of 180. If the grid fills the 72-unit
            // frame, the title row gets about 36.8 and the subtitle row about 35.2.
            var titleGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(92d, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(88d, GridUnitType.Star) }
                }
            };
            Grid.SetColumn(titleGrid, 1);
            titleGrid.Children.Add(title);
            titleGrid.Children.Add(subtitle);

            // Column 0 stays empty and takes 36 of 1080 star units, about 3.3%, as a left inset.
            // The title grid sits in column 1 with the remaining 1044 units.
            var headerGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(36d, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1044d, GridUnitType.Star) }
                }
            };
            headerGrid.Children.Add(titleGrid);

            var titleBarBackground = new Frame
            {
                StyleId = "TitleBarBackground",
                HasShadow = true,
                Margin = new Thickness(0d),
                Padding = new Thickness(0d),
                BackgroundColor = (Color)Application.Current.Resources["onboarding_title_bar_background_color"],
                CornerRadius = 0f,
                MinimumHeightRequest = 72d,
                HeightRequest = 72d,
                Content = headerGrid
            };
            rootLayout.Children.Add(titleBarBackground);

            // The indicator is built before the carousel so that the carousel's IndicatorView
            // property can link to it, even though it is laid out in the bottom bar.
            var indicatorView = new IndicatorView
            {
                StyleId = "IndicatorView",
                WidthRequest = 160d,
                IndicatorSize = 12d,
                IndicatorsShape = IndicatorShape.Circle,
                IndicatorColor = (Color)Application.Current.Resources["onboarding_indicator_unselected"],
                SelectedIndicatorColor = (Color)Application.Current.Resources["onboarding_indicator_selected"],
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            indicatorView.SetBinding(VisualElement.IsVisibleProperty, "IndicatorViewVisibility");

            // With Loop off, swiping stops at the first and last items instead of wrapping around.
            var carousel = new CarouselView
            {
                StyleId = "onBoardingCarousel",
                IndicatorView = indicatorView,
                Loop = false
            };
            carousel.SetBinding(ItemsView.ItemsSourceProperty, "Items");
            carousel.SetBinding(CarouselView.PositionProperty, "Position");

            // The empty DataTemplate gets its loader through the IDataTemplate interface. Each
            // item view is therefore produced by itemsHolder.BuildContent, which receives the
            // template, carousel, root layout and page through Items, and the page again through
            // Page.
            var itemTemplate = new DataTemplate();
            var itemsHolder = new CarouselItemsHolder
            {
                Items = new object[] { itemTemplate, carousel, rootLayout, this },
                Page = this
            };
            ((IDataTemplate)itemTemplate).LoadTemplate = new Func<object>(itemsHolder.BuildContent);
            carousel.ItemTemplate = itemTemplate;
            rootLayout.Children.Add(carousel);

            var bottomIndicator = new StackLayout
            {
                StyleId = "bottom_indicator",
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                MinimumHeightRequest = 80d,
                HeightRequest = 80d
            };

            var skipButton = new Button
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                TextColor = (Color)Application.Current.Resources["onboarding_navigation_text_color"],
                Margin = skipMargin
            };
            skipButton.SetBinding(Button.TextProperty, "SkipButtonText");
            skipButton.SetBinding(VisualElement.IsVisibleProperty, "SkipButtonVisibility");
            skipButton.SetBinding(Button.CommandProperty, "SkipCommand");
            bottomIndicator.Children.Add(skipButton);

            // Adding the indicator between the two buttons gives the horizontal order Skip, dots,
            // Next.
            bottomIndicator.Children.Add(indicatorView);

            var nextButton = new Button
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                TextColor = (Color)Application.Current.Resources["onboarding_navigation_text_color"],
                Margin = nextMargin
            };
            nextButton.SetBinding(Button.TextProperty, "NextButtonText");
            nextButton.SetBinding(Button.CommandProperty, "NextCommand");
            bottomIndicator.Children.Add(nextButton);

            rootLayout.Children.Add(bottomIndicator);

            // This reuses the page's existing name scope or creates one. RegisterName throws if a
            // name is already registered, so each run needs the fresh scope InitializeComponent sets.
            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("TitleBarBackground", titleBarBackground);
            nameScope.RegisterName("title", title);
            nameScope.RegisterName("OBSubtitle", subtitle);
            nameScope.RegisterName("onBoardingCarousel", carousel);
            nameScope.RegisterName("bottom_indicator", bottomIndicator);
            nameScope.RegisterName("IndicatorView", indicatorView);

            // contentLayout receives the bottom navigation bar, not rootLayout.
            headerFrame = titleBarBackground;
            titleLabel = title;
            subtitleLabel = subtitle;
            onboardingCarousel = carousel;
            contentLayout = bottomIndicator;
            pageIndicator = indicatorView;

            BackgroundColor = (Color)Application.Current.Resources["onboarding_background_color"];
            // This iOS-specific setting keeps the page content inside the safe-area insets.
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            this.SetBinding(Page.TitleProperty, "ToolbarTitleText");
            // The view model is assigned before Content, so rootLayout inherits it when it is
            // attached, and every path binding above resolves against it.
            BindingContext = new OnboardingViewModel();
            Content = rootLayout;
        }
    }
}
