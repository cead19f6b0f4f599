// Stand-in for Telerik Reporting's drawing types (Telerik.Reporting.Drawing; not served here):
// lengths with their unit, sizes, points, margins, styles and style rules, with the members the
// reports call. Written from the callers, not the library.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Telerik.Reporting.Drawing
{
    /// <summary>
    /// Telerik's UnitType has further units, such as Inch, that are missing here. To, Add and
    /// Subtract convert only among these four, going through centimetres, so
    /// Unit.Mm(10).To(UnitType.Point) is 10 / 10 * 72 / 2.54, about 28.35 points.
    /// </summary>
    public enum UnitType { Cm, Mm, Point, Pixel }

    /// <summary>A length with its unit; arithmetic converts the right operand to the left one's unit.</summary>
    public partial struct Unit
    {
        private static readonly Dictionary<UnitType, double> PerCm = new Dictionary<UnitType, double>
        {
            { UnitType.Cm, 1 }, { UnitType.Mm, 10 }, { UnitType.Point, 72 / 2.54 }, { UnitType.Pixel, 96 / 2.54 }
        };

        public Unit(double value, UnitType type)
        {
            Value = value;
            Type = type;
        }

        public double Value { get; }

        public UnitType Type { get; }

        public static Unit Cm(double value) => new Unit(value, UnitType.Cm);
        public static Unit Mm(double value) => new Unit(value, UnitType.Mm);
        public static Unit Point(double value) => new Unit(value, UnitType.Point);
        public static Unit Pixel(double value) => new Unit(value, UnitType.Pixel);

        public Unit To(UnitType type) => new Unit(Value / PerCm[Type] * PerCm[type], type);

        public Unit Add(Unit other) => new Unit(Value + other.To(Type).Value, Type);

        public Unit Subtract(Unit other) => new Unit(Value - other.To(Type).Value, Type);

        public static Unit operator +(Unit a, Unit b) => a.Add(b);
        public static Unit operator -(Unit a, Unit b) => a.Subtract(b);

        public override string ToString() => $"{Value}{Type.ToString().ToLowerInvariant()}";
    }

    public partial struct SizeU
    {
        public SizeU(Unit width, Unit height)
        {
            Width = width;
            Height = height;
        }

        public Unit Width { get; set; }
        public Unit Height { get; set; }
    }

    public partial struct PointU
    {
        public PointU(Unit x, Unit y)
        {
            X = x;
            Y = y;
        }

        public Unit X { get; set; }
        public Unit Y { get; set; }
    }

    public partial class MarginsU
    {
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
    }

    /// <summary>
    /// These enums hold only some of Telerik's values; for instance, VerticalAlign lacks Bottom and
    /// ImageSizeMode has ScaleProportional alone.
    /// </summary>
    public enum BorderType { None, Solid, Dashed }
    public enum HorizontalAlign { Left, Center, Right, Justify }
    public enum VerticalAlign { Top, Middle }
    public enum ImageSizeMode { ScaleProportional }
    public enum BackgroundRepeat { Repeat, NoRepeat }

    /// <summary>A value per side, with Default for sides not set.</summary>
    public partial class Sides<T>
    {
        public T Default { get; set; }
        public T Top { get; set; }
        public T Bottom { get; set; }
        public T Left { get; set; }
        public T Right { get; set; }
    }

    public partial class Font
    {
        public string Name { get; set; } = "Arial";
        public Unit Size { get; set; } = Unit.Point(10);
        public bool Bold { get; set; }
        public bool Strikeout { get; set; }
    }

    public partial class Style
    {
        public Color BackgroundColor { get; set; }
        public Color Color { get; set; }
        public Sides<BorderType> BorderStyle { get; } = new Sides<BorderType>();
        public Sides<Unit> BorderWidth { get; } = new Sides<Unit>();
        public Sides<Unit> Padding { get; } = new Sides<Unit>();
        public Font Font { get; } = new Font();
        public HorizontalAlign TextAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public Unit LineWidth { get; set; }
        public bool Visible { get; set; } = true;
    }

    public partial interface ISelector
    {
    }

    /// <summary>Selects the items of a type (and its subclasses).</summary>
    public partial class TypeSelector : ISelector
    {
        public TypeSelector(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public override string ToString() => Type.Name;
    }

    /// <summary>Selects the items whose StyleName is the name, written ".Name" as in a style sheet.</summary>
    public partial class StyleSelector : ISelector
    {
        public StyleSelector(string styleName)
        {
            StyleName = styleName;
        }

        public string StyleName { get; }

        public override string ToString() => "." + StyleName;
    }

    public partial class StyleRule
    {
        public List<ISelector> Selectors { get; } = new List<ISelector>();

        public Style Style { get; } = new Style();

        public override string ToString() => string.Join(", ", Selectors.Select(s => s.ToString()));
    }

    public partial class StyleSheet : List<StyleRule>
    {
    }

    public partial class BackgroundImage
    {
        public Image ImageData { get; set; }
        public string MimeType { get; set; }
        public BackgroundRepeat Repeat { get; set; }
    }
}

namespace Telerik.Reporting
{
    using System.Drawing.Printing;
    using Telerik.Reporting.Drawing;

    public partial class PageSettings
    {
        private static readonly Dictionary<PaperKind, SizeU> Papers = new Dictionary<PaperKind, SizeU>
        {
            { PaperKind.A4, new SizeU(Unit.Mm(210), Unit.Mm(297)) },
        };

        public BackgroundImage BackgroundImage { get; set; } = new BackgroundImage();
        public bool ContinuousPaper { get; set; }
        public bool Landscape { get; set; }
        public MarginsU Margins { get; set; } = new MarginsU(Unit.Cm(1), Unit.Cm(1), Unit.Cm(1), Unit.Cm(1));
        public PaperKind PaperKind { get; set; } = PaperKind.A4;

        /// <summary>The paper's size, turned for landscape.</summary>
        public SizeU PaperSize
        {
            get
            {
                // Only A4 has a size here, so any other paper kind, such as Letter, is measured as
                // A4, whereas Telerik gives each paper kind its own size.
                var size = Papers.TryGetValue(PaperKind, out var s) ? s : Papers[PaperKind.A4];
                return Landscape ? new SizeU(size.Height, size.Width) : size;
            }
        }

        public PageSettings Clone()
        {
            var copy = (PageSettings)MemberwiseClone();
            copy.BackgroundImage = new BackgroundImage { ImageData = BackgroundImage.ImageData, MimeType = BackgroundImage.MimeType, Repeat = BackgroundImage.Repeat };
            return copy;
        }
    }
}
