/*
 * Stores named values for a control inside a caller-supplied CogDictionary, nested two levels
 * deep: userDataDictionary["_persistedControlRecord"]["_formRecord"][name]. Each public method
 * first calls AddFormRecord, which calls AddControlRecord, so both nested dictionaries are created
 * on demand, even by a lookup or a delete. Results come back as a bool or null, not as exceptions,
 * when the name is null or a record cannot be created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogControlUserData
    {
        static CogControlUserData()
        {
        }

        /// <summary>
        /// Ensures the outer "_persistedControlRecord" entry exists by adding an empty
        /// CogDictionary if it is absent. An existing entry is left as it is, whatever its value.
        /// </summary>
        private static bool AddControlRecord(CogDictionary userDataDictionary)
        {
            if (userDataDictionary.Contains("_persistedControlRecord") == false)
            {
                userDataDictionary.Add("_persistedControlRecord", new CogDictionary());
                if (userDataDictionary.Contains("_persistedControlRecord") == false)
                {
                    return false; //failure
                }
            }
            return true; //success
        }

        /// <summary>
        /// Applies the same on-demand pattern one level down, ensuring "_formRecord" exists inside
        /// the control record. Returns false if either level could not be made.
        /// </summary>
        private static bool AddFormRecord(CogDictionary userDataDictionary)
        {
            if (AddControlRecord(userDataDictionary) == true)
            {
                // The existing control record must be a CogDictionary. Otherwise the as cast gives
                // null and the Contains call below throws.
                CogDictionary cogDictionary = userDataDictionary["_persistedControlRecord"] as CogDictionary;
                if (cogDictionary.Contains("_formRecord") == false)
                {
                    cogDictionary.Add("_formRecord", new CogDictionary());
                    if (cogDictionary.Contains("_formRecord") == false)
                    {
                        return false; //failure
                    }
                }
                return true; //success
            }
            return false;
        }

        /// <summary>
        /// Inserts the value under name or overwrites it, so two calls with the same name keep only
        /// the second value. Returns true when the name is present afterwards.
        /// </summary>
        public static bool AddFormItem(CogDictionary userDataDictionary, String name, object value)
        {
            if (AddFormRecord(userDataDictionary) == true)
            {
                CogDictionary persistedControlRecord = userDataDictionary["_persistedControlRecord"] as CogDictionary;
                CogDictionary formRecord = persistedControlRecord["_formRecord"] as CogDictionary;
                // A null name is rejected with false, but only after the nested records have
                // already been created.
                if (name != null)
                {
                    if (formRecord.Contains(name) == false)
                    {
                        formRecord.Add(name, value);
                    }
                    else
                    {
                        formRecord[name] = value;
                    }
                    if (formRecord.Contains(name) == false)
                    {
                        return false; //failure
                    }
                    return true; //success
                }
                return false; //failure
            }
            return false;
        }

        public static bool DeleteFormItem(CogDictionary userDataDictionary, String name)
        {
            if (AddFormRecord(userDataDictionary) == true)
            {
                CogDictionary persistedControlRecord = userDataDictionary["_persistedControlRecord"] as CogDictionary;
                CogDictionary formRecord = persistedControlRecord["_formRecord"] as CogDictionary;
                if (name != null)
                {
                    if (formRecord.Contains(name) == true)
                    {
                        formRecord.Remove(name);
                    }
                    // Success means the name is absent afterwards, so deleting a name that was
                    // never stored also returns true.
                    if (formRecord.Contains(name) == false)
                    {
                        return true; //success
                    }
                }
            }
            return false; //failure
        }

        /// <summary>
        /// Returns the stored value. It returns null when the name is null, when the name is not
        /// present, or when the records cannot be made, so a stored null value looks the same as a
        /// missing one.
        /// </summary>
        public static object FindFormItem(CogDictionary userDataDictionary, String name)
        {
            if (AddFormRecord(userDataDictionary) == true)
            {
                CogDictionary persistedControlRecord = userDataDictionary["_persistedControlRecord"] as CogDictionary;
                CogDictionary formRecord = persistedControlRecord["_formRecord"] as CogDictionary;
                if (name != null)
                {
                    if (formRecord.Contains(name) == true)
                    {
                        object value = formRecord[name];
                        return value; //success
                    }
                }
            }
            return null; //failure
        }

    }
}
