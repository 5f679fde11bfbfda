/*
 * A plain class with no fields, methods or behaviour.
 */
namespace Assets.Source.InputControl.Base
{
    public class Controls
    {
    }
}
