/*
 * Creates virtual joysticks through SDL's virtual-joystick API, looking up each native function by
 * name in the SDL library that MonoGame loaded. It gives them a game-controller mapping so
 * MonoGame reads them as Xbox pads. The yielding helpers change a button or axis, then wait until
 * GamePad.GetState shows the change, then yield once more. Pads are indexed by the order Attach
 * was called. That index is also passed to SDL as user data, so OnRumble can key Rumble by it.
 * DetachAll must run between tests because the pad list and Rumble are static.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace BUTTON.Tests
{
    /// <summary>
    /// Xbox 360 pads for the tests: SDL virtual game controllers in the libSDL2 that MonoGame
    /// loaded, mapped like a pad (a, b, x, y, back, guide, start, sticks...), whose rumble is recorded.
    /// </summary>
    public static unsafe class Pads
    {
        /// <summary>
        /// These are virtual button numbers and match b0 to b3 and b6 in Mapping.
        /// </summary>
        public const int A = 0, B = 1, X = 2, Y = 3, Start = 6;
        /// <summary>
        /// This is the body of an SDL controller mapping line. Attach puts the pad's GUID text in
        /// front of it to make the full line.
        /// </summary>
        const string Mapping = ",Virtual Pad,a:b0,b:b1,x:b2,y:b3,back:b4,guide:b5,start:b6,leftstick:b7,rightstick:b8,leftshoulder:b9,"
            + "rightshoulder:b10,dpup:b11,dpdown:b12,dpleft:b13,dpright:b14,leftx:a0,lefty:a1,rightx:a2,righty:a3,lefttrigger:a4,righttrigger:a5,";

        [StructLayout(LayoutKind.Sequential)]
        struct VirtualJoystickDesc
        {
            public ushort Version, Type, Axes, Buttons, Hats, Vendor, Product, Padding;
            public uint ButtonMask, AxisMask;
            public IntPtr Name, UserData, Update, SetPlayerIndex, Rumble, RumbleTriggers, SetLed, SendEffect;
        }

        struct JoystickGuid { public fixed byte Data[16]; }

        static readonly List<IntPtr> joysticks = new List<IntPtr>();
        /// <summary>The last rumble each pad got (low, high), by the order the pads were attached.</summary>
        public static readonly Dictionary<int, (int low, int high)> Rumble = new Dictionary<int, (int, int)>();

        static IntPtr Fn(string name)
        {
            return NativeLibrary.GetExport(Harness.SdlLibrary(), name);
        }

        /// <summary>
        /// SDL calls this with the user data set in Attach, so pad holds the attach order rather
        /// than a device handle. It takes the same lock as DetachAll because it is called from
        /// native code.
        /// </summary>
        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        static int OnRumble(IntPtr pad, ushort low, ushort high)
        {
            lock (Rumble)
                Rumble[(int)pad] = (low, high);
            return 0;
        }

        /// <summary>Plugs in a new pad; MonoGame sees it on its next update.</summary>
        public static int Attach()
        {
            // Six axes and fifteen buttons cover every entry in Mapping. The callback slots left
            // zero are not supplied.
            VirtualJoystickDesc desc = new VirtualJoystickDesc
            {
                Version = 1, Type = 1, Axes = 6, Buttons = 15,
                UserData = (IntPtr)joysticks.Count,
                Rumble = (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, ushort, ushort, int>)&OnRumble,
            };
            int index = ((delegate* unmanaged[Cdecl]<VirtualJoystickDesc*, int>)Fn("SDL_JoystickAttachVirtualEx"))(&desc);
            JoystickGuid guid = ((delegate* unmanaged[Cdecl]<int, JoystickGuid>)Fn("SDL_JoystickGetDeviceGUID"))(index);
            // There are 33 bytes: 32 hex characters of GUID text plus the terminating zero.
            byte* text = stackalloc byte[33];
            ((delegate* unmanaged[Cdecl]<JoystickGuid, byte*, int, void>)Fn("SDL_JoystickGetGUIDString"))(guid, text, 33);
            string id = Marshal.PtrToStringAnsi((IntPtr)text);
            // Hex digits 4 to 7 of the GUID text are replaced with zeros before the mapping is
            // built. The trailing "\0" added next makes the byte array a C string.
            id = id.Substring(0, 4) + "0000" + id.Substring(8);
            byte[] mapping = Encoding.ASCII.GetBytes(id + Mapping + "\0");
            fixed (byte* m = mapping)
                ((delegate* unmanaged[Cdecl]<byte*, int>)Fn("SDL_GameControllerAddMapping"))(m);
            joysticks.Add(((delegate* unmanaged[Cdecl]<int, IntPtr>)Fn("SDL_JoystickOpen"))(index));
            // The returned index is this pad's position in joysticks, which Button, Axis and the
            // yielding helpers take as pad.
            return joysticks.Count - 1;
        }

        /// <summary>Unplugs every pad (at the end of a test).</summary>
        public static void DetachAll()
        {
            foreach (IntPtr joystick in joysticks)
                ((delegate* unmanaged[Cdecl]<IntPtr, void>)Fn("SDL_JoystickClose"))(joystick);
            joysticks.Clear();
            // Virtual devices are detached from the highest device index down. Detaching a device
            // renumbers the ones after it, so counting down keeps the indexes still to visit
            // valid. Non-virtual devices are left alone.
            int count = ((delegate* unmanaged[Cdecl]<int>)Fn("SDL_NumJoysticks"))();
            for (int i = count - 1; i >= 0; i--)
                if (((delegate* unmanaged[Cdecl]<int, int>)Fn("SDL_JoystickIsVirtual"))(i) != 0)
                    ((delegate* unmanaged[Cdecl]<int, int>)Fn("SDL_JoystickDetachVirtual"))(i);
            lock (Rumble)
                Rumble.Clear();
        }

        public static void Button(int pad, int button, bool down)
        {
            ((delegate* unmanaged[Cdecl]<IntPtr, int, byte, int>)Fn("SDL_JoystickSetVirtualButton"))(joysticks[pad], button, (byte)(down ? 1 : 0));
        }

        public static void Axis(int pad, int axis, short value)
        {
            ((delegate* unmanaged[Cdecl]<IntPtr, int, short, int>)Fn("SDL_JoystickSetVirtualAxis"))(joysticks[pad], axis, value);
        }

        static Buttons Xna(int button)
        {
            // Any number other than A, B, X or Y maps to Start.
            return button == A ? Buttons.A : button == B ? Buttons.B : button == X ? Buttons.X : button == Y ? Buttons.Y : Buttons.Start;
        }

        /// <summary>Attaches n pads and waits until MonoGame has them all.</summary>
        public static IEnumerable Plug(int n)
        {
            for (int i = 0; i < n; i++)
                Attach();
            // Waits until MonoGame reports the last new pad as connected. This uses player index n
            // - 1, so it assumes no pads were attached before.
            yield return (Func<bool>)(() => GamePad.GetState((PlayerIndex)(n - 1)).IsConnected);
            yield return null;
        }

        /// <summary>Presses and releases a button, each waited for until the game has seen it.</summary>
        public static IEnumerable Press(int pad, int button)
        {
            Button(pad, button, true);
            yield return (Func<bool>)(() => GamePad.GetState((PlayerIndex)pad).IsButtonDown(Xna(button)));
            yield return null;
            Button(pad, button, false);
            yield return (Func<bool>)(() => GamePad.GetState((PlayerIndex)pad).IsButtonUp(Xna(button)));
            yield return null;
        }

        /// <summary>Pushes the left stick right (or left) and lets it go.</summary>
        public static IEnumerable Stick(int pad, bool right)
        {
            // Full deflection left or right. Each wait uses 0.5 on the thumbstick X as the
            // threshold for pushed and for released.
            Axis(pad, 0, right ? short.MaxValue : short.MinValue);
            yield return (Func<bool>)(() => Math.Abs(GamePad.GetState((PlayerIndex)pad).ThumbSticks.Left.X) > 0.5f);
            yield return null;
            Axis(pad, 0, 0);
            yield return (Func<bool>)(() => Math.Abs(GamePad.GetState((PlayerIndex)pad).ThumbSticks.Left.X) < 0.5f);
            yield return null;
        }
    }
}
