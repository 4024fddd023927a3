// Stands in for the host's utility libraries: string and resource helpers, the wait cursor, form
// localization and the Win32 library loader. Only the members that the plug-ins call are written.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.PropertyLoader.Utility
{
    public static class MiscUtil
    {
        public static bool StringEqualsIgnoreCase(string first, string second)
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Formats the resource string of the category with the arguments; a missing key is used
        /// as the format itself.
        /// </summary>
        public static string RStringFormat(Engine engine, string category, string symbol, params object[] args)
        {
            object found;
            return string.Format(CultureInfo.CurrentCulture, engine.GetResourceString(category, symbol, symbol, out found), args);
        }
    }

    /// <summary>
    /// Shows the wait cursor until it is disposed.
    /// </summary>
    public sealed class AutoWaitCursor : IDisposable
    {
        readonly Cursor mPreviousCursor = Cursor.Current;

        public AutoWaitCursor() { Cursor.Current = Cursors.WaitCursor; }

        public void Dispose() { Cursor.Current = mPreviousCursor; }
    }
}

namespace NationalInstruments.TestStand.PropertyLoader.IO
{
    public static class PathStringExtensions
    {
        public static bool EqualsIgnoreCase(this string path, string other)
        {
            return Utility.MiscUtil.StringEqualsIgnoreCase(path, other);
        }
    }
}

namespace NationalInstruments.TestStand.Utility
{
    public class Localizer
    {
        readonly Engine mEngine;

        public Localizer(Engine engine) { mEngine = engine; }

        /// <summary>
        /// Replaces each control's text that is a key of the category by the key's text.
        /// </summary>
        public void LocalizeForm(Control control, string category, bool includeChildren)
        {
            object found;
            string text = mEngine.GetResourceString(category, control.Text, "", out found);
            if ((bool)found)
            {
                control.Text = text;
            }
            if (includeChildren)
            {
                foreach (Control child in control.Controls)
                {
                    LocalizeForm(child, category, true);
                }
            }
        }
    }

    public static class Win32
    {
        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr LoadLibrary(string fileName);

        [DllImport("kernel32", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr module);
    }
}

namespace NationalInstruments.TestStand.Utility.Logging
{
    /// <summary>
    /// The plug-ins import this namespace and call nothing in it; a namespace exists only through
    /// a type.
    /// </summary>
    internal static class NamespaceAnchor
    {
    }
}
