// Stand-in for Telerik UI for WPF (not served here): XAML namespace of the stand-in.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]
[assembly: XmlnsPrefix("http://schemas.telerik.com/2008/xaml/presentation", "telerik")]
