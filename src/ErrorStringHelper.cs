/*
 * Builds an error description by passing the engine, the section name from LegacySourceConstants,
 * the key and the format arguments straight to MiscUtil.RStringFormat, and returns its result.
 */
using System.Xml.Serialization;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Utility;
using NationalInstruments.TestStand.PropertyLoader.Utility;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    internal static class ErrorStringHelper
    {
        internal static string GetErrorDescription(Engine engine, string key, params object[] args)
        {
            return MiscUtil.RStringFormat(engine, LegacySourceConstants.SectionName,
                                          key, args);
        }
    }
}
