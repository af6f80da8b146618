// Stand-in for Caliburn.Micro: views write xmlns:cal="http://www.caliburnproject.org".
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]
