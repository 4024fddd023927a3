/*
 * Defines the legacy source file kinds and the fixed strings the legacy property loader plugin
 * shares. These include the lookup names used to read and write fields on property objects, two
 * path macros, a section name and a relative component path. They also include the type-name
 * pieces that form column-name suffixes. MiscHelper uses the step identifier, the mapping field
 * names and the type names.
 */
using System;

namespace NationalInstruments.TestStand.PropertyLoader.DorraVia
{
    /// <summary>
    /// Three legacy source formats: delimited text, plain text and a spreadsheet.
    /// </summary>
    enum LegacyFileType
    {
        CSV,
        TXT,
        Excel
    }

    internal static class LegacySourceConstants
    {
        /// <summary>
        /// ValidateImportConfiguration compares this case-insensitively with the import options'
        /// step lookup and rejects any other value.
        /// </summary>
        public const string StepUniqueId = "Step.Name";

        public const string FileMacro = "<File>";

        public const string SequenceMacro = "<Sequence>";
        /// <summary>
        /// Relative path with backslash separators, kept as a verbatim string so the backslashes
        /// stay literal.
        /// </summary>
        public const string RelativePathToLegacyPropertyLoader = @"..\StepTypes\Database\TSDBComponents.dll";

        public const string SectionName = "LEGACY_PL_PLUGIN";

        public const string DecimalPointLookup = "DecimalPoint";

        public const string StartMarkerMissingActionLookup = "StartMarkerMissingAction";

        public const string StartMarkerExprLookup = "StartMarkerExpr";

        public const string EndMarkerExprLookup = "EndMarkerExpr";

        public const string SkipMarkerLookup = "Skip";

        public const string MapColumnsUsingFirstRowLookup = "MapColumnsUsingFirstRow";

        public const string StepPropertyColumnMapLookup = "ColumnMapping";

        /// <summary>
        /// PropertyTypeLookup through ColumnNameLookup name the fields that
        /// AddLoaderObjectsInSelectedProperties writes into each mapping element.
        /// </summary>
        public const string PropertyTypeLookup = "PropertyType";

        public const string DataTypeLookup = "DataType";

        public const string IsArrayLookup = "IsArray";

        public const string PropertyNameLookup = "PropertyName";

        public const string ColumnNameLookup = "ColumnName";

        public const string MaxColumnSizeLookup = "MaxColumnSize";

        public const string SelectSQLStatementLookup = "SelectSQLStatement";

        public const string StepColumnNameLookup = "StepNameColumn";

        public const string AppendTypeNameLookup = "AppendTypeName";

        public const string FilterUsingColumnListLookup = "FilterUsingColumnList";

        public const string ColumnListLookup = "ColumnList";

        /// <summary>
        /// Has the same value as ColumnNameLookup, so both read and write the same field name.
        /// </summary>
        public const string ColumnNameInColumnListLookup = "ColumnName";

        public const string ColumnValueInColumnListLookup = "Data";

        public const string FormatInColumnListLookup = "FormatString";

        /// <summary>
        /// ArrayTypeName through EnumerationTypeName are the pieces GetTypeName joins into column
        /// suffixes, for example "Array_" followed by "Int64".
        /// </summary>
        public const string ArrayTypeName = "Array";

        public const string ContainerTypeName = "Container";

        public const string NumericTypeName = "Number";

        public const string NumericInt64TypeName = "Int64";

        public const string NumericUInt64TypeName = "UInt64";

        public const string StringTypeName = "String";

        public const string BooleanTypeName = "Boolean";

        public const string EnumerationTypeName = "Enumeration";
    }
}
