// Stand-in for InputSimulator's InputSimulator (WindowsInput stub): simulated input sent to the focused window.
namespace WindowsInput
{
    public class InputSimulator
    {
        public KeyboardSimulator Keyboard { get; } = new KeyboardSimulator();
    }
}
