/*
 * Fills the shared ObjectRegister.ReservedWords collection with a fixed set of entries during
 * startup initialization. The public Initialize method delegates to one private routine that
 * performs all the additions in sequence and then reports success. Each entry comes from a
 * StringTable.llvnBxqKx lookup with a constant integer argument, so the set of values is fixed
 * when the code is built rather than read from configuration. ReservedWords is reached through the
 * type name, so the additions land in one shared collection rather than in per-instance state.
 */
namespace ReservedWords
{
    using ab11cVFKjtB1sbKuQH;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;

    using System.Runtime.CompilerServices;

    /// <summary>
    /// Implements IInitialization, so its contract is a single parameterless Initialize call
    /// returning a bool; the class holds no fields and all its effects go to ObjectRegister.
    /// </summary>
    internal class ReservedWordInitializer : IInitialization
    {
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Initialize()
        {
            // The additions run before the return, so by the time true is reported every entry has
            // already been placed in ObjectRegister.ReservedWords.
            InitJavaScriptKeywords();

            // Success is returned unconditionally; the method has no false path, so any failure
            // inside the additions surfaces only as an exception thrown out of Initialize.
            return true;
        }

        /// <summary>
        /// NoInlining keeps this routine as its own method frame, so an exception during the
        /// additions shows it separately from Initialize in the stack trace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitJavaScriptKeywords()
        {
            // Sixty-three additions follow, with lookup arguments rising from 0 to 942; each call
            // is independent, so inserting or removing an entry means adding or deleting one line
            // with its own constant argument. Calling Initialize a second time repeats all of them
            // against the same shared collection.
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(0));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(20));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(42));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(60));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(74));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(86));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(98));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(112));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(124));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(138));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(152));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(172));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(192));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(210));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(226));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(234));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(250));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(262));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(274));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(286));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(302));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(320));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(334));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(348));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(366));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(380));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(390));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(410));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(422));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(430));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(454));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(470));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(478));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(502));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(512));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(534));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(544));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(556));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(572));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(582));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(594));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(612));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(630));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(652));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(668));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(684));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(698));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(714));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(728));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(744));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(772));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(784));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(798));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(814));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(836));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(848));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(858));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(874));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(884));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(896));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(916));
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(930));
            // This is the final addition; once it returns, control goes back to Initialize, which
            // reports true.
            ObjectRegister.ReservedWords.Add(StringTable.llvnBxqKx(942));
        }
    }
}
