// Stands in for the aapt-generated Resource.designer.cs: ids of the files in Resources/, numbered as aapt numbers them.
namespace DaldaRex.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int logo = 0x7f020000;
        }

        public partial class Mipmap
        {
            public const int logo = 0x7f030000;
        }

        public partial class Id
        {
            public const int sliding_tabs = 0x7f040000;
            public const int toolbar = 0x7f040001;
        }

        public partial class Layout
        {
            public const int tabs = 0x7f050000;
            public const int toolbar = 0x7f050001;
        }

        public partial class Style
        {
            public const int splashscreen = 0x7f060000;
        }
    }
}
