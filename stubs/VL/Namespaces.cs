// Stand-in for namespaces of the host runtime and its core library that src only names in using
// lines: each needs one type to exist.
namespace VL.Core.Diagnostics
{
    public static class NamespaceMarker
    {
    }
}

namespace VL.Lib.Basics.Resources
{
    public static class NamespaceMarker
    {
    }
}

namespace VL.Lib.IO.Notifications
{
    public static class NamespaceMarker
    {
    }
}

namespace VL.Lib.Basics.Video
{
    public static class NamespaceMarker
    {
    }
}

namespace VL.Lib.Basics.Imaging
{
    public static class NamespaceMarker
    {
    }
}

namespace VL.Lib.Animation
{
    public static class NamespaceMarker
    {
    }
}

namespace VL.Core.CompilerServices.Lifecycle
{
    public static class NamespaceMarker
    {
    }
}

namespace _VL_Reactive_.Reactive.Binding_Ungeneric
{
    public static class NamespaceMarker
    {
    }
}
