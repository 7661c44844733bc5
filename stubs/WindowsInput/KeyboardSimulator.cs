// Stand-in for InputSimulator's KeyboardSimulator (WindowsInput stub): key presses through Windows' keybd_event.
using System.Runtime.InteropServices;
using WindowsInput.Native;

namespace WindowsInput
{
    public class KeyboardSimulator
    {
        private const uint KeyUp = 0x0002;

        /// <summary>Presses and releases the key in the window that has the keyboard focus (Windows only).</summary>
        public KeyboardSimulator KeyPress(VirtualKeyCode keyCode)
        {
            keybd_event((byte)keyCode, 0, 0, 0);
            keybd_event((byte)keyCode, 0, KeyUp, 0);
            return this;
        }

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte virtualKey, byte scanCode, uint flags, uint extraInfo);
    }
}
