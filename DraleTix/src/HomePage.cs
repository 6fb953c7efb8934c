using System.Collections.ObjectModel;
using DraleTix.Resources;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;

/// <summary>
/// Lists the registered mobile IDs; a long press on a row reports its ID.
/// </summary>
public class HomePage : ContentPage
{
    public static ObservableCollection<MobileIdViewModel> MobileIds { get; } = new ObservableCollection<MobileIdViewModel>();

    public HomePage()
    {
        Title = Strings.sidemenu_home;
        BackgroundColor = (Color)Application.Current.Resources["settings_page_background_color"];

        var list = new StackLayout();
        BindableLayout.SetItemTemplate(list, new DataTemplate(CreateRow));
        BindableLayout.SetItemsSource(list, MobileIds);
        Content = new ScrollView { Content = list };
    }

    /// <summary>
    /// The row Grid that MobileIdViewModel.OnLongPress reads: its second child is a Grid whose second child is the
    /// Label with the ID.
    /// </summary>
    private static object CreateRow()
    {
        var senderLabel = new Label { TextColor = (Color)Application.Current.Resources["settings_page_header_text_color"] };
        senderLabel.SetBinding(Label.TextProperty, nameof(MobileIdViewModel.sender));
        var idLabel = new Label { TextColor = (Color)Application.Current.Resources["settings_page_text_color"] };
        idLabel.SetBinding(Label.TextProperty, nameof(MobileIdViewModel.Uuid));
        Grid.SetRow(idLabel, 1);
        var textGrid = new Grid { Children = { senderLabel, idLabel } };
        Grid.SetColumn(textGrid, 1);

        var row = new Grid
        {
            Padding = new Thickness(16, 8),
            ColumnDefinitions = { new ColumnDefinition { Width = 48 }, new ColumnDefinition { Width = GridLength.Star } },
            Children = { new SvgCachedImage { Source = ImageSource.FromFile("id_card.svg") }, textGrid }
        };
        row.Effects.Add(new LongPressEffect());
        row.SetBinding(ElementCommands.LongCommandProperty, nameof(MobileIdViewModel.LongPressCommand));
        ElementCommands.SetCommandParameter(row, row);
        return row;
    }
}
