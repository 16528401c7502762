/*
 * Checks that each string in an assembly's neutral resources keeps its brace placeholders in six
 * translated resource sets. The helper loads the invariant set and one set per listed culture,
 * then walks every invariant key and, for each translation holding that key, scans the invariant
 * value for placeholders the translation must contain. The test runs it on the executing
 * assembly's ".Resource" resources.
 */
using NUnit.Framework;
using System;
using System.Collections;
using System.Reflection;
using System.Resources;

namespace Cognex.InSight.Explorer.Resources.Test
{
    [TestFixture]
    public class ResourceTests
    {
        public static void CheckResourceStrings(Assembly executingAssembly, string extension)
        {
            string[] strCultures = { "de", "es", "fr", "ja", "ko", "zh-CHS" };
            ArrayList otherCultureResourceSets = new ArrayList();
            ResourceManager manager = new ResourceManager(executingAssembly.GetName().Name + extension, executingAssembly);
            // With tryParents false, a culture lacking its own set gives null instead of falling
            // back to the invariant set, so the asserts catch a missing translation.
            ResourceSet rsInvariant = manager.GetResourceSet(new System.Globalization.CultureInfo(""), true, false);
            Assert.IsNotNull(rsInvariant);
            for (int index = 0; index < strCultures.Length; index++)
            {
                ResourceSet resourceSet = manager.GetResourceSet(new System.Globalization.CultureInfo(strCultures[index]),
                    true, false);
                Assert.IsNotNull(resourceSet, "No resource set for " + strCultures[index]);
                otherCultureResourceSets.Add(resourceSet);
            }
            IDictionaryEnumerator en = rsInvariant.GetEnumerator();
            while (en.MoveNext())
            {
                Assert.IsTrue(en.Key is string);
                string strName = en.Key as string;
                string strInvValue = rsInvariant.GetString(strName);
                Assert.IsNotNull(strInvValue, strName);
                for (int iCulture = 0; iCulture < otherCultureResourceSets.Count; iCulture++)
                {
                    ResourceSet rsOtherCulture = otherCultureResourceSets[iCulture] as ResourceSet;
                    Assert.IsNotNull(rsOtherCulture);
                    string strCompValue = rsOtherCulture.GetString(strName);
                    // A key absent from a translation is skipped rather than failed.
                    if (strCompValue != null)
                    {
                        int nextStartIndex = 0;
                        int brace;
                        do
                        {
                            // Each search resumes at the last closing brace found; the loop ends
                            // when no opening brace remains or one has no closing brace.
                            brace = strInvValue.IndexOf('{', nextStartIndex);
                            if (brace != -1)
                            {
                                nextStartIndex = strInvValue.IndexOf('}', brace);
                                // A placeholder such as "{0:N2}" passes if the translation
                                // contains it exactly or contains its first two characters plus a
                                // pipe, here "{0|".
                                if ((nextStartIndex != -1) &&
                                    (strCompValue.IndexOf(strInvValue.Substring(brace, nextStartIndex - brace + 1)) == -1) &&
                                    (strCompValue.IndexOf(strInvValue.Substring(brace, 2) + "|") == -1))
                                {
                                    Assert.Fail(strCultures[iCulture] + ": Format for " + strName + " is wrong");
                                }
                            }
                        } while ((brace != -1) && (nextStartIndex != -1));
                    }
                }
            }
        }

        [Test]
        public void CheckResourceStrings()
        {
            CheckResourceStrings(Assembly.GetExecutingAssembly(), ".Resource");
        }
    }
}
