namespace _VL_IO_Midi_
{
    /// <summary>
    /// Adaptive implementations of this document: the type argument handed to the generic core
    /// nodes. The core nodes this document uses need nothing of it beyond being a struct.
    /// </summary>
    public struct __AdaptiveImplementations__JzJFIntts4AMlaOlsmHyRh
    {
    }
}
