/*
 * Marks properties for export; LangHelper.ToLocal translates the caption when reflection creates
 * the attribute.
 */
using System;

namespace nornelio.common
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ExcelAttribute : Attribute
    {
        public ExcelAttribute(string Name_in)
        {
            this.Name = LangHelper.ToLocal(Name_in);
        }
        public string Name { get; set; }
    }
}
