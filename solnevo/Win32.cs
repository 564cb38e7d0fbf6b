/*
 * Declares native calls into coredll.dll and aygshell.dll, along with the constants, flag enum and
 * battery-status class they take, plus a few wrappers that set up arguments around them. The
 * wrappers handle the details: pf_GetSystemPowerStatus sizes the status buffer and checks the
 * reply, pf_FullScreen turns a bool into a set of show or hide flags, and its Form overload first
 * gets the form's native window handle through mouse capture. Proc uses SetSystemPowerState with
 * SystemPowerStates and POWER_FORCE for its power calls.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace solnevo
{
    public static class Win32
    {
        #region stale
        // Window Show flags
        public const Int32 SW_HIDE = 0;
        /// <summary>
        /// SW_NORMAL, SW_MAXIMIZE and SW_MAX repeat the values of SW_SHOWNORMAL, SW_SHOWMAXIMIZED
        /// and SW_SHOWDEFAULT, so either name of each pair sends the same command as the nCmdShow
        /// argument of ShowWindow.
        /// </summary>
        public const Int32 SW_SHOWNORMAL = 1;
        public const Int32 SW_NORMAL = 1;
        public const Int32 SW_SHOWMINIMIZED = 2;
        public const Int32 SW_SHOWMAXIMIZED = 3;
        public const Int32 SW_MAXIMIZE = 3;
        public const Int32 SW_SHOWNOACTIVATE = 4;
        public const Int32 SW_SHOW = 5;
        public const Int32 SW_MINIMIZE = 6;
        public const Int32 SW_SHOWMINNOACTIVE = 7;
        public const Int32 SW_SHOWNA = 8;
        public const Int32 SW_RESTORE = 9;
        public const Int32 SW_SHOWDEFAULT = 10;
        public const Int32 SW_MAX = 10;

        /// <summary>
        /// These folder ids go in the nFolder argument of SHGetSpecialFolderPath; the numbering has
        /// gaps, so a new entry must use the platform's own value rather than the next free number.
        /// </summary>
        public const int CSIDL_DESKTOP = 0x0000;   // <desktop>
        public const int CSIDL_INTERNET = 0x0001;   // Internet Explorer (icon on desktop)
        public const int CSIDL_PROGRAMS = 0x0002;   // Start Menu\Programs
        public const int CSIDL_CONTROLS = 0x0003;   // My Computer\Control Panel
        public const int CSIDL_PRINTERS = 0x0004;   // My Computer\Printers
        public const int CSIDL_PERSONAL = 0x0005;   // My Documents
        public const int CSIDL_FAVORITES = 0x0006;   // <user name>\Favorites
        public const int CSIDL_STARTUP = 0x0007;   // Start Menu\Programs\Startup
        public const int CSIDL_RECENT = 0x0008;   // <user name>\Recent
        public const int CSIDL_SENDTO = 0x0009;   // <user name>\SendTo
        public const int CSIDL_BITBUCKET = 0x000a;   // <desktop>\Recycle Bin
        public const int CSIDL_STARTMENU = 0x000b;   // <user name>\Start Menu
        public const int CSIDL_MYDOCUMENTS = 0x000c;   // logical "My Documents" desktop icon
        public const int CSIDL_MYMUSIC = 0x000d;   // "My Music" folder
        public const int CSIDL_MYVIDEO = 0x000e;   // "My Videos" folder
        public const int CSIDL_DESKTOPDIRECTORY = 0x0010;   // <user name>\Desktop
        public const int CSIDL_DRIVES = 0x0011;   // My Computer
        public const int CSIDL_NETWORK = 0x0012;   // Network Neighborhood (My Network Places)
        public const int CSIDL_NETHOOD = 0x0013;   // <user name>\nethood
        public const int CSIDL_FONTS = 0x0014;   // windows\fonts
        public const int CSIDL_TEMPLATES = 0x0015;
        public const int CSIDL_COMMON_STARTMENU = 0x0016;   // All Users\Start Menu
        public const int CSIDL_COMMON_PROGRAMS = 0X0017;   // All Users\Start Menu\Programs
        public const int CSIDL_COMMON_STARTUP = 0x0018;   // All Users\Startup
        public const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019;   // All Users\Desktop
        public const int CSIDL_APPDATA = 0x001a;
        public const int CSIDL_PRINTHOOD = 0x001b;
        public const int CSIDL_LOCAL_APPDATA = 0x001c;
        public const int CSIDL_ALTSTARTUP = 0x001d;   // non localized startup
        public const int CSIDL_COMMON_ALTSTARTUP = 0x001e;   // non localized common startup
        public const int CSIDL_COMMON_FAVORITES = 0x001f;   // common favorities
        public const int CSIDL_INTERNET_CACHE = 0x0020;   // internet cache
        public const int CSIDL_COOKIES = 0x0021;   // cookies
        public const int CSIDL_HISTORY = 0x0022;   // History
        public const int CSIDL_COMMON_APPDATA = 0x0023;   // common appdata
        public const int CSIDL_WINDOWS = 0x0024;   // windows\
        public const int CSIDL_SYSTEM = 0x0025;   // windows\system
        public const int CSIDL_PROGRAM_FILES = 0x0026;
        public const int CSIDL_MYPICTURES = 0x0027;
        public const int CSIDL_PROFILE = 0x0028;   // profile
        public const int CSIDL_SYSTEMX86 = 0x0029;// system
        public const int CSIDL_PROGRAM_FILESX86 = 0x002a;// program files on risc
        public const int CSIDL_PROGRAM_FILES_COMMON = 0x02b;   // implementation detail
        public const int CSIDL_PROGRAM_FILES_COMMONX86 = 0x002C;   // not currently implemented, risc x86
        public const int CSIDL_COMMON_TEMPLATES = 0x002d;
        public const int CSIDL_COMMON_DOCUMENTS = 0x002e;
        public const int CSIDL_COMMON_ADMINTOOLS = 0x002f;
        public const int CSIDL_ADMINTOOLS = 0x0030;
        public const int CSIDL_CONNECTIONS = 0x0031;  // TAPI/network connections
        public const int CSIDL_COMMON_MUSIC = 0x0035;
        public const int CSIDL_COMMON_PICTURES = 0x0036;
        public const int CSIDL_COMMON_VIDEO = 0x0037;
        public const int CSIDL_RESOURCES = 0x0038;
        public const int CSIDL_RESOURCES_LOCALIZED = 0x0039;   //namespace resource files
        public const int CSIDL_COMMON_OEM_LINKS = 0x003a;
        public const int CSIDL_CDBURN_AREA = 0x003b;
        public const int CSIDL_COMPUTERSNEARME = 0x003d;   // Computers Near Me
        public const int CSIDL_PROFILES = 0x003E;   // c:\Documents and Settings

        // pf_FullScreen state
        public const UInt32 SHFS_SHOWTASKBAR = 0x0001;
        /// <summary>
        /// Show and hide flags sit on separate bits, so they can be ORed together; pf_FullScreen
        /// combines the three of one kind, for the taskbar, the SIP button and the start icon.
        /// </summary>
        public const UInt32 SHFS_HIDETASKBAR = 0x0002;
        public const UInt32 SHFS_SHOWSIPBUTTON = 0x0004;
        public const UInt32 SHFS_HIDESIPBUTTON = 0x0008;
        public const UInt32 SHFS_SHOWSTARTICON = 0x0010;
        public const UInt32 SHFS_HIDESTARTICON = 0x0020;

        //setsystempowerstate
        public const uint POWER_FORCE = 4096;

        //getsystempowerstate
        public enum SystemPowerStates : uint
        {
            /// <summary>
            /// Each value is a single bit, so several can be ORed into the StateFlags of
            /// SetSystemPowerState, or tested in the Flags that GetSystemPowerState returns.
            /// </summary>
            On = 0x00010000,
            Off = 0x00020000,
            Critical = 0x00040000,
            Boot = 0x00080000,
            Idle = 0x00100000,
            Suspend = 0x00200000,
            Reset = 0x00800000
        }

        #endregion
        //-----------------------------------------------------------------
        #region metody
        [DllImport("coredll.dll")]
        public extern static IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("coredll.dll")]
        public extern static int ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Returns the handle of the window that holds mouse capture; pf_FullScreen(Form, bool)
        /// relies on this to read a form's handle.
        /// </summary>
        [DllImport("coredll.dll")]
        public extern static IntPtr GetCapture();

        [DllImport("coredll.dll")]
        public extern static bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The function writes the path into lpszPath, so the StringBuilder must be created with
        /// enough capacity beforehand; nFolder takes a CSIDL_ constant.
        /// </summary>
        [DllImport("coredll.dll")]
        public extern static int SHGetSpecialFolderPath(IntPtr hwndOwner, StringBuilder lpszPath, int nFolder, int fCreate);

        [DllImport("coredll.dll")]
        public extern static int SHCreateShortcut(StringBuilder szShortcut, StringBuilder szTarget); 

        /// <summary>
        /// The status type is a class with sequential layout, so it is passed as a pointer to its
        /// fields without ref; dwLen must be its marshaled size, which pf_GetSystemPowerStatus
        /// supplies.
        /// </summary>
        [DllImport("coredll.dll")]
        public extern static uint GetSystemPowerStatusEx2(SYSTEM_POWER_STATUS_EX2 lpSystemPowerStatus, uint dwLen, bool fUpdate);

        [DllImport("aygshell.dll")]
        public extern static bool SHFullScreen(IntPtr hwndRequester, UInt32 dwState);

        [DllImport("coredll.dll")]
        public extern static void SystemIdleTimerReset();

        /// <summary>
        /// Passing IntPtr.Zero for sState leaves the state to StateFlags alone, as ForcePower and
        /// SoftReset in Proc do, with POWER_FORCE as Options.
        /// </summary>
        [DllImport("coredll.dll")]
        public extern static uint SetSystemPowerState(IntPtr sState, uint StateFlags, uint Options);

        /// <summary>
        /// Buffer receives the state name and Length gives its capacity, so the StringBuilder must
        /// be sized first; Flags comes back as SystemPowerStates bits.
        /// </summary>
        [DllImport("coredll.dll")]
        public extern static uint GetSystemPowerState(StringBuilder Buffer, uint Length, out SystemPowerStates Flags);

        #endregion
        #region struktury
        /// <summary>
        /// Field order and types must match the native structure exactly, because Marshal.SizeOf of
        /// this class is both the length passed in and the value pf_GetSystemPowerStatus expects
        /// back; the Reserved bytes hold their places in that layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SYSTEM_POWER_STATUS_EX2
        {
            public byte ACLineStatus;
            public byte BatteryFlag;
            public byte BatteryLifePercent;
            public byte Reserved1;
            public uint BatteryLifeTime;
            public uint BatteryFullLifeTime;
            public byte Reserved2;
            public byte BackupBatteryFlag;
            public byte BackupBatteryLifePercent;
            public byte Reserved3;
            public uint BackupBatteryLifeTime;
            public uint BackupBatteryFullLifeTime;
            public uint BatteryVoltage;
            public uint BatteryCurrent;
            public uint BatteryAverageCurrent;
            public uint BatteryAverageInterval;
            public uint BatterymAHourConsumed;
            public uint BatteryTemperature;
            public uint BackupBatteryVoltage;
            public byte BatteryChemistry;
        }
        #endregion

        #region funkcje otaczajace
        /// <summary>
        /// sps must be an existing instance, which the call fills in place; the result is true only
        /// when the call reports as many bytes as the class's marshaled size, so a zero or short
        /// result gives false.
        /// </summary>
        public static bool pf_GetSystemPowerStatus(SYSTEM_POWER_STATUS_EX2 sps)
        {
            return GetSystemPowerStatusEx2(sps,
                (uint)Marshal.SizeOf(sps), false) == Marshal.SizeOf(sps);
        }

        public static bool pf_FullScreen(IntPtr hwndRequester, bool FullScreen)
        {
            UInt32 state;

            // true hides the taskbar, SIP button and start icon, and false shows all three again;
            // the two kinds are never mixed in one call.
            if (FullScreen)
                state = SHFS_HIDESIPBUTTON | SHFS_HIDETASKBAR | SHFS_HIDESTARTICON;
            else
                state = SHFS_SHOWSIPBUTTON | SHFS_SHOWTASKBAR | SHFS_SHOWSTARTICON;

            return SHFullScreen(hwndRequester, state);
        }

        public static bool pf_FullScreen(Form forma, bool FullScreen)
        {
            // Setting Capture makes the form the capture window, so GetCapture returns its native
            // handle; the read must come between the two assignments, and capture is released
            // right away so the form does not keep mouse input.
            forma.Capture = true;
            IntPtr hWnd = GetCapture();
            forma.Capture = false;
            return pf_FullScreen(hWnd, FullScreen);
        }
        #endregion
    }
}
