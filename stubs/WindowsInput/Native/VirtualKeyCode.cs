// Stand-in for InputSimulator's VirtualKeyCode (WindowsInput stub): Windows virtual-key codes.
namespace WindowsInput.Native
{
    public enum VirtualKeyCode
    {
        ESCAPE = 0x1B
    }
}
