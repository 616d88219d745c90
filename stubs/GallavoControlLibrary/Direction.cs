// Stand-in for the control library's type: written from what the program calls.
namespace GallavoControlLibrary
{
    public enum Direction
    {
        Stop,
        Forward,
        Reverse
    }

    public enum BitOrByte
    {
        Bit,
        Byte
    }
}
