/*
 * Converts a material's colour to a WPF brush, making glass translucent according to its
 * transmission.
 */
using System;
using System.Windows.Media;
using Dial.Tgl.Data.Model.Base;

namespace Dial.Tgl.Plugin.Gui.Model
{
    public static class MaterialExtensions
    {
        public static SolidColorBrush ToSolidColorBrush(this IMaterial material)
        {
            // For example, glass with Transmission 0.25 gives 0.75*255 = 191.25, truncated to
            // alpha 191, while other materials stay opaque.
            var a = material.MaterialType == MaterialType.Glass ? Math.Abs(material.Transmission - 1)*255 : 255;
            var r = material.ColorR*255;
            var g = material.ColorG*255;
            var b = material.ColorB*255;

            return new SolidColorBrush(Color.FromArgb((byte) a, (byte) r, (byte) g, (byte) b));
        }
    }
}
