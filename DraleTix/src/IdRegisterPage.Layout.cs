/*
 * Builds the registration page in code: PIN boxes, country code and phone fields and a register
 * button, under a full-page status popup that starts hidden.
 */
using FFImageLoading.Svg.Forms;
using DraleTix.Resources;
using DraleTix.Templates;
using Xamarin.Forms;

public partial class IdRegisterPage : ContentPage
{
	private SettingsHeader titleTemplate;
	private Label registerLabel;
	private Label pinInfoLabel;
	private Label phoneInfoLabel;
	private Label lblRegistersucces;
	private Label lblRegistersuccesInfo;
	private SecureEntry pinCodeEntry1;
	private SecureEntry pinCodeEntry2;
	private SecureEntry pinCodeEntry3;
	private SecureEntry pinCodeEntry4;
	private SecureEntry countryEntry;
	private SecureEntry telephoneEntry;
	private ContentView popupRegisterStatusView;
	private SvgCachedImage resultStatusImage;
	private ActivityIndicator scanningActivityIndicator;
	private Button btRegisterResult;

	private void InitializeComponent()
	{
		BackgroundColor = ResourceColor("register_page_background_color");
		SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
		Title = Strings.register_title;

		var rootLayout = new AbsoluteLayout
		{
			Padding = new Thickness(0),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand
		};

		var pageLayout = new StackLayout();
		AbsoluteLayout.SetLayoutBounds(pageLayout, new Rectangle(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(pageLayout, AbsoluteLayoutFlags.All);

		titleTemplate = new SettingsHeader
		{
			Title = Strings.register_title,
			TitleBackgroundColor = ResourceColor("register_page_title_bar_background_color"),
			TitleTextColor = ResourceColor("register_page_title_bar_text_color"),
			NavigationIcon = ImageSource.FromFile("navigation_back.svg"),
			NavigationIconBack = true
		};
		pageLayout.Children.Add(titleTemplate);

		var contentGrid = new Grid();
		contentGrid.ColumnDefinitions.Add(StarColumn(72));
		contentGrid.ColumnDefinitions.Add(StarColumn(936));
		contentGrid.ColumnDefinitions.Add(StarColumn(72));

		var contentLayout = new StackLayout();
		Grid.SetColumn(contentLayout, 1);

		var headerGrid = new Grid
		{
			VerticalOptions = LayoutOptions.Center,
			MinimumHeightRequest = 70,
			HeightRequest = 70,
			Margin = PlatformValue(new Thickness(0, 0, 0, -8), new Thickness(0))
		};
		headerGrid.ColumnDefinitions.Add(StarColumn(840));
		headerGrid.ColumnDefinitions.Add(StarColumn(96));

		registerLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			VerticalTextAlignment = TextAlignment.Start,
			HorizontalTextAlignment = TextAlignment.Start,
			VerticalOptions = LayoutOptions.Center,
			Text = Strings.register_text,
			TextColor = ResourceColor("register_page_header_text_color"),
			FontSize = PlatformValue(18d, 20d),
			Margin = PlatformValue(new Thickness(0, -6, 0, 0), new Thickness(0))
		};
		Grid.SetColumn(registerLabel, 0);
		headerGrid.Children.Add(registerLabel);

		var idCardImage = new SvgCachedImage
		{
			Margin = new Thickness(0, -6, 0, 0),
			Source = ImageSource.FromFile("id_card.svg")
		};
		Grid.SetColumn(idCardImage, 1);
		headerGrid.Children.Add(idCardImage);
		contentLayout.Children.Add(headerGrid);

		pinInfoLabel = new Label
		{
			Text = Strings.register_pincode_info,
			TextColor = ResourceColor("register_page_text_color"),
			FontSize = PlatformValue(15d, 16d),
			Padding = PlatformValue(new Thickness(9, 0, 0, 30), new Thickness(9, 0, 0, 45))
		};
		Grid.SetColumn(pinInfoLabel, 1);
		contentLayout.Children.Add(pinInfoLabel);

		var pinGrid = new Grid
		{
			Padding = new Thickness(9, 0, 0, 0)
		};
		pinGrid.ColumnDefinitions.Add(StarColumn(24));
		pinGrid.ColumnDefinitions.Add(StarColumn(150));
		pinGrid.ColumnDefinitions.Add(StarColumn(132));
		pinGrid.ColumnDefinitions.Add(StarColumn(60));
		pinGrid.ColumnDefinitions.Add(StarColumn(132));
		pinGrid.ColumnDefinitions.Add(StarColumn(60));
		pinGrid.ColumnDefinitions.Add(StarColumn(132));
		pinGrid.ColumnDefinitions.Add(StarColumn(60));
		pinGrid.ColumnDefinitions.Add(StarColumn(132));
		pinGrid.ColumnDefinitions.Add(StarColumn(198));

		var pinLabel = new Label
		{
			Text = Strings.register_pin,
			Margin = new Thickness(0, 0, 0, -12),
			VerticalOptions = LayoutOptions.EndAndExpand,
			TextColor = ResourceColor("register_page_entry_info_text_color"),
			FontSize = PlatformValue(11d, 12d)
		};
		Grid.SetColumn(pinLabel, 1);
		pinGrid.Children.Add(pinLabel);

		pinCodeEntry1 = new SecureEntry
		{
			Keyboard = Keyboard.Numeric,
			Placeholder = "*",
			VerticalOptions = LayoutOptions.Fill,
			HorizontalOptions = LayoutOptions.Fill,
			Margin = new Thickness(0, 0, 0, -20),
			HorizontalTextAlignment = TextAlignment.Center,
			TextColor = ResourceColor("register_page_entry_text_color"),
			PlaceholderColor = ResourceColor("register_page_entry_placeholder_text_color"),
			FontSize = PlatformValue(24d, 26d),
			FontAttributes = PlatformValue(FontAttributes.Bold, FontAttributes.None)
		};
		Grid.SetColumn(pinCodeEntry1, 2);
		pinCodeEntry1.TextChanged += PinCodeEntry1_TextChanged;
		pinCodeEntry1.Focused += PinCodeEntry1_Focused;
		pinGrid.Children.Add(pinCodeEntry1);

		pinCodeEntry2 = new SecureEntry
		{
			MaxLength = 1,
			Keyboard = Keyboard.Numeric,
			Placeholder = "*",
			VerticalOptions = LayoutOptions.Fill,
			HorizontalOptions = LayoutOptions.Fill,
			Margin = new Thickness(0, 0, 0, -20),
			HorizontalTextAlignment = TextAlignment.Center,
			TextColor = ResourceColor("register_page_entry_text_color"),
			PlaceholderColor = ResourceColor("register_page_entry_placeholder_text_color"),
			FontSize = PlatformValue(24d, 26d),
			FontAttributes = PlatformValue(FontAttributes.Bold, FontAttributes.None)
		};
		Grid.SetColumn(pinCodeEntry2, 4);
		pinCodeEntry2.TextChanged += PinCodeEntry2_TextChanged;
		pinCodeEntry2.Focused += PinCodeEntry2_Focused;
		pinGrid.Children.Add(pinCodeEntry2);

		pinCodeEntry3 = new SecureEntry
		{
			MaxLength = 1,
			Keyboard = Keyboard.Numeric,
			Placeholder = "*",
			VerticalOptions = LayoutOptions.Fill,
			HorizontalOptions = LayoutOptions.Fill,
			Margin = new Thickness(0, 0, 0, -20),
			HorizontalTextAlignment = TextAlignment.Center,
			TextColor = ResourceColor("register_page_entry_text_color"),
			PlaceholderColor = ResourceColor("register_page_entry_placeholder_text_color"),
			FontSize = PlatformValue(24d, 26d),
			FontAttributes = PlatformValue(FontAttributes.Bold, FontAttributes.None)
		};
		Grid.SetColumn(pinCodeEntry3, 6);
		pinCodeEntry3.TextChanged += PinCodeEntry3_TextChanged;
		pinCodeEntry3.Focused += PinCodeEntry3_Focused;
		pinGrid.Children.Add(pinCodeEntry3);

		pinCodeEntry4 = new SecureEntry
		{
			MaxLength = 1,
			Keyboard = Keyboard.Numeric,
			Placeholder = "*",
			VerticalOptions = LayoutOptions.Fill,
			HorizontalOptions = LayoutOptions.Fill,
			Margin = new Thickness(0, 0, 0, -20),
			HorizontalTextAlignment = TextAlignment.Center,
			TextColor = ResourceColor("register_page_entry_text_color"),
			PlaceholderColor = ResourceColor("register_page_entry_placeholder_text_color"),
			FontSize = PlatformValue(24d, 26d),
			FontAttributes = PlatformValue(FontAttributes.Bold, FontAttributes.None)
		};
		Grid.SetColumn(pinCodeEntry4, 8);
		pinCodeEntry4.TextChanged += PinCodeEntry4_TextChanged;
		pinCodeEntry4.Focused += PinCodeEntry4_Focused;
		pinGrid.Children.Add(pinCodeEntry4);
		contentLayout.Children.Add(pinGrid);

		phoneInfoLabel = new Label
		{
			VerticalOptions = LayoutOptions.Center,
			Text = Strings.register_phonenumber_info,
			TextColor = ResourceColor("register_page_text_color"),
			Padding = PlatformValue(new Thickness(9, 20, 0, 40), new Thickness(9, 30, 0, 50)),
			FontSize = PlatformValue(15d, 16d)
		};
		contentLayout.Children.Add(phoneInfoLabel);

		var phoneCaptionGrid = new Grid();
		phoneCaptionGrid.ColumnDefinitions.Add(StarColumn(48));
		phoneCaptionGrid.ColumnDefinitions.Add(StarColumn(240));
		phoneCaptionGrid.ColumnDefinitions.Add(StarColumn(792));

		var countryCodeLabel = new Label
		{
			Text = Strings.register_country_code,
			TextColor = ResourceColor("register_page_entry_info_text_color"),
			FontSize = PlatformValue(11d, 12d),
			Margin = PlatformValue(new Thickness(0), new Thickness(-5, 0, 0, 0))
		};
		Grid.SetColumn(countryCodeLabel, 1);
		phoneCaptionGrid.Children.Add(countryCodeLabel);

		var telephoneLabel = new Label
		{
			Text = Strings.register_telephone,
			TextColor = ResourceColor("register_page_entry_info_text_color"),
			FontSize = PlatformValue(11d, 12d)
		};
		Grid.SetColumn(telephoneLabel, 2);
		phoneCaptionGrid.Children.Add(telephoneLabel);
		contentLayout.Children.Add(phoneCaptionGrid);

		var phoneGrid = new Grid
		{
			Margin = PlatformValue(new Thickness(0, -10, 0, 0), new Thickness(0))
		};
		phoneGrid.ColumnDefinitions.Add(StarColumn(48));
		phoneGrid.ColumnDefinitions.Add(StarColumn(48));
		phoneGrid.ColumnDefinitions.Add(StarColumn(192));
		phoneGrid.ColumnDefinitions.Add(StarColumn(24));
		phoneGrid.ColumnDefinitions.Add(StarColumn(768));

		var plusLabel = new Label
		{
			Text = "+",
			TextColor = ResourceColor("register_page_entry_text_color"),
			FontSize = 24,
			FontAttributes = FontAttributes.Bold,
			Margin = new Thickness(-10, -5, 0, 0),
			VerticalOptions = LayoutOptions.Fill,
			HorizontalOptions = LayoutOptions.Fill,
			VerticalTextAlignment = TextAlignment.Center
		};
		Grid.SetColumn(plusLabel, 1);
		phoneGrid.Children.Add(plusLabel);

		countryEntry = new SecureEntry
		{
			MaxLength = 3,
			Keyboard = Keyboard.Numeric,
			Placeholder = "000",
			VerticalOptions = LayoutOptions.Fill,
			HorizontalOptions = LayoutOptions.Fill,
			Margin = new Thickness(-15, 0, -5, -5),
			TextColor = ResourceColor("register_page_entry_text_color"),
			PlaceholderColor = ResourceColor("register_page_text_color"),
			HorizontalTextAlignment = TextAlignment.Center,
			FontSize = PlatformValue(24d, 26d),
			FontAttributes = PlatformValue(FontAttributes.Bold, FontAttributes.None)
		};
		Grid.SetColumn(countryEntry, 2);
		countryEntry.TextChanged += CountryEntry_TextChanged;
		phoneGrid.Children.Add(countryEntry);

		telephoneEntry = new SecureEntry
		{
			Keyboard = Keyboard.Numeric,
			Placeholder = "00 000 0000",
			TextColor = ResourceColor("register_page_entry_text_color"),
			PlaceholderColor = ResourceColor("register_page_text_color"),
			VerticalOptions = LayoutOptions.Fill,
			HorizontalOptions = LayoutOptions.Fill,
			Margin = new Thickness(-15, 0, 0, -5),
			FontSize = PlatformValue(24d, 26d),
			FontAttributes = PlatformValue(FontAttributes.Bold, FontAttributes.None)
		};
		Grid.SetColumn(telephoneEntry, 4);
		phoneGrid.Children.Add(telephoneEntry);
		contentLayout.Children.Add(phoneGrid);

		contentGrid.Children.Add(contentLayout);
		pageLayout.Children.Add(contentGrid);

		var buttonGrid = new Grid
		{
			VerticalOptions = LayoutOptions.EndAndExpand,
			HeightRequest = 70
		};
		buttonGrid.ColumnDefinitions.Add(StarColumn(168));
		buttonGrid.ColumnDefinitions.Add(StarColumn(744));
		buttonGrid.ColumnDefinitions.Add(StarColumn(168));

		var buttonRowGrid = new Grid();
		Grid.SetColumn(buttonRowGrid, 1);
		buttonRowGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(132, GridUnitType.Star) });
		buttonRowGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Star) });

		var registerButton = new Button
		{
			Text = Strings.register_button_register,
			TextColor = ResourceColor("register_page_button_text_color"),
			BackgroundColor = ResourceColor("register_page_button_background_color")
		};
		Grid.SetRow(registerButton, 0);
		registerButton.Clicked += RegisterButton_Clicked;
		buttonRowGrid.Children.Add(registerButton);
		buttonGrid.Children.Add(buttonRowGrid);
		pageLayout.Children.Add(buttonGrid);

		rootLayout.Children.Add(pageLayout);

		popupRegisterStatusView = new ContentView
		{
			BackgroundColor = new Color(0, 0, 0, 0.6),
			Padding = new Thickness(10, 0),
			IsVisible = false
		};
		AbsoluteLayout.SetLayoutBounds(popupRegisterStatusView, new Rectangle(0, 0, 1, 1));
		AbsoluteLayout.SetLayoutFlags(popupRegisterStatusView, AbsoluteLayoutFlags.All);

		var popupFrame = new Frame
		{
			CornerRadius = 8,
			Padding = new Thickness(0),
			Margin = new Thickness(0),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Center,
			BackgroundColor = ResourceColor("register_popup_background_color"),
			HeightRequest = PlatformValue(290d, 320d),
			WidthRequest = PlatformValue(300d, 330d),
			HasShadow = PlatformValue(true, false)
		};

		var popupLayout = new StackLayout
		{
			Orientation = StackOrientation.Vertical
		};

		var statusGrid = new Grid();
		statusGrid.ColumnDefinitions.Add(StarColumn(30));
		statusGrid.ColumnDefinitions.Add(StarColumn(90));
		statusGrid.ColumnDefinitions.Add(StarColumn(30));

		resultStatusImage = new SvgCachedImage
		{
			FadeAnimationEnabled = false,
			Margin = new Thickness(20, 30, 20, 0),
			Aspect = Aspect.AspectFit,
			WidthRequest = PlatformValue(70d, 75d)
		};
		Grid.SetColumn(resultStatusImage, 1);
		FlexLayout.SetAlignSelf(resultStatusImage, FlexAlignSelf.Center);
		statusGrid.Children.Add(resultStatusImage);

		scanningActivityIndicator = new ActivityIndicator
		{
			IsRunning = true,
			Scale = 1,
			Margin = new Thickness(20, 30, 20, 0),
			WidthRequest = 70,
			Color = ResourceColor("register_popup_loading_animation_color"),
			HeightRequest = PlatformValue(70d, 75d)
		};
		Grid.SetColumn(scanningActivityIndicator, 1);
		FlexLayout.SetAlignSelf(scanningActivityIndicator, FlexAlignSelf.Center);
		statusGrid.Children.Add(scanningActivityIndicator);

		var closeImage = new SvgCachedImage
		{
			Source = ImageSource.FromFile("close.svg"),
			Margin = new Thickness(0, 10, 10, 0),
			MinimumHeightRequest = 18,
			MinimumWidthRequest = 18,
			HorizontalOptions = LayoutOptions.EndAndExpand,
			VerticalOptions = LayoutOptions.StartAndExpand,
			FadeAnimationEnabled = false,
			WidthRequest = PlatformValue(18d, 19d),
			HeightRequest = PlatformValue(18d, 19d)
		};
		Grid.SetColumn(closeImage, 2);
		FlexLayout.SetAlignSelf(closeImage, FlexAlignSelf.Center);
		var closeTap = new TapGestureRecognizer();
		closeTap.Tapped += RegisterResultButton_Clicked;
		closeImage.GestureRecognizers.Add(closeTap);
		statusGrid.Children.Add(closeImage);
		popupLayout.Children.Add(statusGrid);

		lblRegistersucces = new Label
		{
			TextColor = ResourceColor("register_popup_header_text_color"),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Center,
			VerticalTextAlignment = TextAlignment.Center,
			Text = "",
			Margin = PlatformValue(new Thickness(0), new Thickness(0, 8)),
			FontSize = PlatformValue(18d, 20d)
		};
		popupLayout.Children.Add(lblRegistersucces);

		lblRegistersuccesInfo = new Label
		{
			HorizontalTextAlignment = TextAlignment.Center,
			TextColor = ResourceColor("register_popup_text_color"),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Center,
			VerticalTextAlignment = TextAlignment.Center,
			Text = "",
			Margin = PlatformValue(new Thickness(20, 0), new Thickness(30, 0)),
			FontSize = PlatformValue(13d, 14d)
		};
		popupLayout.Children.Add(lblRegistersuccesInfo);

		btRegisterResult = new Button
		{
			WidthRequest = 190,
			Margin = new Thickness(0, 0, 0, 20),
			TextColor = ResourceColor("register_page_button_text_color"),
			Text = Strings.button_continue,
			BackgroundColor = ResourceColor("register_page_button_background_color"),
			VerticalOptions = LayoutOptions.EndAndExpand,
			HorizontalOptions = LayoutOptions.Center
		};
		btRegisterResult.Clicked += RegisterResultButton_Clicked;
		popupLayout.Children.Add(btRegisterResult);

		popupFrame.Content = popupLayout;
		popupRegisterStatusView.Content = popupFrame;
		rootLayout.Children.Add(popupRegisterStatusView);

		Content = rootLayout;
	}

	private static ColumnDefinition StarColumn(double weight)
	{
		// Star weights are ratios: 72, 936, 72 gives the middle column 936 of 1080 parts.
		return new ColumnDefinition { Width = new GridLength(weight, GridUnitType.Star) };
	}

	private static Color ResourceColor(string key)
	{
		// A missing key or a non-Color value throws here instead of falling back.
		return (Color)Application.Current.Resources[key];
	}

	private static T PlatformValue<T>(T android, T iOS)
	{
		switch (Device.RuntimePlatform)
		{
			case Device.Android:
				return android;
			case Device.iOS:
				return iOS;
			// Other platforms get default(T), such as 0 for font sizes or false for HasShadow.
			default:
				return default(T);
		}
	}
}
