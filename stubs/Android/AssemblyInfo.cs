// Stand-in: the XAML namespace that MagicGradients declares.
[assembly: Xamarin.Forms.XmlnsDefinition("http://magic.com/schemas/gradients", "MagicGradients")]
