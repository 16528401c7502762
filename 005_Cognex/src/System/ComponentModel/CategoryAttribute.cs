/*
 * Takes a category name but keeps none, so the attribute carries no data.
 */
using System;

namespace System.ComponentModel
{
    public class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string category)
        {

        }
    }
}
