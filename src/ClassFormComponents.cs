/*
 * An empty internal class in CalroDor that declares no members.
 */
namespace CalroDor
{
    class ClassFormComponents
    {
    }
}
