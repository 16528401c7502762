/*
 * Turns a dynamic object into a TableData through the TypeDescriptor machinery, and only in that
 * direction. The object's columns member is read as an array of items whose Value strings become
 * the column names. Its rows member is read as an array of such arrays, giving one string array
 * per row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Globalization;
namespace Cognex.Designer.Database
{
  internal class TableDataTypeConverter : TypeConverter
  {
    public override bool CanConvertFrom(
      ITypeDescriptorContext context,
      Type sourceType)
    {
      return typeof (IDynamicMetaObjectProvider).IsAssignableFrom(sourceType);
    }

    public override object ConvertFrom(
      ITypeDescriptorContext context,
      CultureInfo culture,
      object value)
    {
      // A value that is not a dynamic object yields null rather than an exception.
      return !(value is IDynamicMetaObjectProvider) ? (object) null : (object) this.ToTableData(value as IDynamicMetaObjectProvider);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return false;
    }

    private TableData ToTableData(IDynamicMetaObjectProvider d)
    {
      // These start as null so that whatever was read before a failure is kept; if reading rows
      // throws, TableData gets the columns and null rows.
      string[] columns = (string[]) null;
      string[][] rows = (string[][]) null;
      try
      {
        List<string> stringList = new List<string>();
        dynamic obj1 = ((dynamic) d).columns;
        if (obj1 != null)
        {
          for (int index = 0; index < obj1.Length; ++index)
            stringList.Add(obj1[index].Value);
        }
        columns = stringList.ToArray();
        dynamic obj2 = ((dynamic) d).rows;
        List<string[]> stringArrayList = new List<string[]>();
        if (obj2 != null)
        {
          for (int index1 = 0; index1 < obj2.Length; ++index1)
          {
            // Each row is sized from its own length, so rows may differ in length from each other
            // and from columns.
            stringArrayList.Add(new string[(int) obj2[index1].Length]);
            for (int index2 = 0; index2 < obj2[index1].Length; ++index2)
              stringArrayList[index1][index2] = obj2[index1][index2].Value;
          }
        }
        rows = stringArrayList.ToArray();
      }
      catch
      {
      }
      return new TableData(columns, rows);
    }
  }
}
