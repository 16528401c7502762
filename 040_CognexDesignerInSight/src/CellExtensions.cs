using System;
using System.Globalization;

using Cognex.Designer.Sequences;
using Cognex.Designer.WebHMI;
using Cognex.InSight;
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight.Remoting.Messages;
using Cognex.InSight.Cell;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// A set of static extension methods a <see cref="SolmetorCell"/>. It allows us to manage
    /// consistent naming of real-time hmi tags and sequence pins. It also allows us to
    /// classify cells based on their results and data type.
    /// </summary>
    public static partial class CellExtensions
    {
        /// <summary>
        /// IsReadOnly relative to the runtime HMI. Cell-level editing is not allowed by
        /// the HMI
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsReadOnly(this SolmetorCell cell)
        {
            // Only these five editor cell types can be edited from the HMI. Every other cell type
            // is read-only, including types not listed here.
            if (cell is SolmetorCellEditInt || 
                cell is SolmetorCellEditFloat || 
                cell is SolmetorCellEditString ||
                cell is SolmetorCellListBox ||
                cell is SolmetorCellCheckBox)
                return false;
            
            return true;
        }

        /// <summary>
        /// GetTagBaseName indicates the tag base (or "tagName") to be used by CogDevice when
        /// working with real-time HMI tags for subscriptions and publishing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTagBaseName(this SolmetorCell cell)
        {
            string tagBaseName = LookupString(0);

            // Every non-button cell gets the default base name. The graphic and expression checks
            // below apply only to buttons.
            if (!(cell is SolmetorCellButton))
                return tagBaseName;

            // Order matters because the first match wins. The result-type checks run before the
            // expression-prefix checks, so a button holding a region is named by its shape even if
            // its expression also matches a prefix. The cast throws InvalidCastException if
            // CellResult is not a SolmetorCogCellResult.
            if      (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogRegion)                     { tagBaseName = LookupString(10);            }
            else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogCircle)                     { tagBaseName = LookupString(26);            }
            else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogLine)                       { tagBaseName = LookupString(42);            }
            else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogAnnulus)                    { tagBaseName = LookupString(54);            }
            else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogPoint)                      { tagBaseName = LookupString(72);            }
            else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogPolygon)                    { tagBaseName = LookupString(86);            }
            else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogPolyline)                   { tagBaseName = LookupString(104);           }
            else if (cell.Expression.ToLowerInvariant().StartsWith(LookupString(124)))              { tagBaseName = LookupString(166);           }
            else if (cell.Expression.ToLowerInvariant().StartsWith(LookupString(200)))              { tagBaseName = LookupString(236);           }
            else if (cell.Expression.ToLowerInvariant().StartsWith(LookupString(264)))              { tagBaseName = LookupString(300);           }
            else                                                                                    { tagBaseName = LookupString(328);           }

            return tagBaseName;
        }

        /// <summary>
        /// GetInputBaseName indicates the base name to assign to Sequence input pins when automatically
        /// generating logical groupings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetInputBaseName(this SolmetorCell cell)
        {
            string baseName = LookupString(344);

            // An input image is checked before the button branch, so an input-image cell is always
            // grouped as an image, whatever its cell type.
            if (cell.IsInputImage)                                                                  { baseName = LookupString(358);              }
            else if (cell is SolmetorCellButton)
            {
                // The shape indices match GetTagBaseName, so tag groups and input-pin groups for
                // the same shape get the same name. Composite regions are distinguished only here;
                // the tag path sends them to the fallback.
                if      (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogRegion)                 { baseName = LookupString(10);               }
                else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogCircle)                 { baseName = LookupString(26);               }
                else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogLine)                   { baseName = LookupString(42);               }
                else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogAnnulus)                { baseName = LookupString(54);               }
                else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogPoint)                  { baseName = LookupString(72);               }
                else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogPolygon)                { baseName = LookupString(86);               }
                else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogPolyline)               { baseName = LookupString(104);              }
                else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogCompositeRegion)        { baseName = LookupString(372);              }
                else                                                                                { baseName = LookupString(328);              }
            }

            return baseName;
        }

        /// <summary>
        /// GetOutputBaseName indicates the base name to assign to Sequence output pins when automatically
        /// generating logical groupings
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOutputBaseName(this SolmetorCell cell)
        {
            string baseName = LookupString(394);

            // The image test must come before the plain string test. Otherwise string cells
            // holding an image would fall into the string group at index 410.
            if      (cell is SolmetorCellString && ((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogImage) { baseName = LookupString(358);          }
            else if (cell is SolmetorCellString)                                                         { baseName = LookupString(410);              }
            else if ((cell as SolmetorCellColorLabel) != null)                                           { baseName = LookupString(410);              }
            else if (cell is SolmetorCellStatusLight || (cell as SolmetorCellStatus) != null || cell is SolmetorCellMultiStatus) { baseName = LookupString(426); }

            return baseName;
        }

        /// <summary>
        /// IsPublishable indicates that the cell's value is subscribable for HMI
        /// projects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPublishable(this SolmetorCell cell)
        {
            if (SolmetorCell.IsNullOrEmpty(cell))
                return false;

            // This and the next two lines only decide whether the cell is publishable. None of
            // them change the cell.
            bool isInput     = cell.CanBeInputPin();
            // Images and status cells are left out of the output test here, even though
            // ConstructOutputPin builds pins for them. A cell of that kind can still be
            // publishable through the input or HMI test.
            bool isOutput    = cell.CanBeOutputPin() && !(((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogImage) && !(cell is SolmetorCellStatus) && !(cell is SolmetorCellStatusLight) && !(cell is SolmetorCellMultiStatus);
            bool isHmi       = cell.CanBeHmiGraphic();

            return isInput || isOutput || isHmi;
        }

        /// <summary>
        /// Indicates whether the cell is a constant relative to string expresion assignment
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsConstant(this SolmetorCell cell)
        {
            if (SolmetorCell.IsNullOrEmpty(cell))
                return false;

            // The value is formatted with the invariant culture, so a float compares with a '.'
            // separator whatever the machine locale. TrimStart removes every leading apostrophe,
            // not just one. For example, ''5 compared with the value 5 counts as constant.
            var valueText = String.Format(CultureInfo.InvariantCulture, LookupString(442), cell.CellValue);
            var key_constant = cell.Expression.TrimStart(new char[] { '\'', });
            return valueText == key_constant;
        }

        /// <summary>
        /// CanHMiGraphic determines whether or not a cell could be drawn by HMI view results
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CanBeHmiGraphic(this SolmetorCell cell)
        {
            if (SolmetorCell.IsNullOrEmpty(cell))
                return false;
            // A button whose expression starts with the prefix at index 452 is not a graphic.
            // CanBeInputPin treats that same prefix as an input, so such a button is an input
            // rather than a drawable.
            if (cell is SolmetorCellButton && !((string)cell.Expression.ToLowerInvariant()).StartsWith(LookupString(452)) )
                return true;


            return false;
        }

        /// <summary>
        /// CanBeInputPin determines whether a cell can be presented as a Sequence input pin
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CanBeInputPin(this SolmetorCell cell)
        {
            if (SolmetorCell.IsNullOrEmpty(cell))
                return false;

            if (cell is SolmetorCellCheckBox)
                return true;
            
            if (cell is SolmetorCellEditInt || cell is SolmetorCellEditFloat)
                return true;
            
            if (cell is SolmetorCellListBox || cell is SolmetorCellEditString)
                return true;

            // This prefix test applies to any cell type, not only buttons, and matches
            // case-insensitively on the expression.
            if (cell.Expression.ToLowerInvariant().StartsWith(LookupString(452)))
                return true;

            // Falls through to the input-image flag. Any cell not matched above is an input only
            // if it is the input image.
            return cell.IsInputImage;
        }

        /// <summary>
        /// CanBeOutputPin determines whether a cell can be presented as a Sequence output pin: the
        /// cells ConstructOutputPin builds a pin for, save plain strings (see CannotBeOutputPin).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CanBeOutputPin(this SolmetorCell cell)
        {
            if (SolmetorCell.IsNullOrEmpty(cell))
                return false;

            if (cell.IsInputImage || cell.CellResult?.Value is SolmetorCogImage)
                return true;

            return cell is SolmetorCellFloat || cell is SolmetorCellEditFloat ||
                   cell is SolmetorCellEditInt || cell is SolmetorCellListBox ||
                   cell is SolmetorCellStatus || cell is SolmetorCellStatusLight || cell is SolmetorCellMultiStatus ||
                   cell is SolmetorCellEditString || cell is SolmetorCellColorLabel ||
                   cell is SolmetorCellCheckBox || cell is SolmetorCellButton;
        }

        /// <summary>
        /// CannotBeOutputPin conveys whether a cell cannot be expressed as an output pin. The complication
        /// is that strings cannot be output pins unless they have an error present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CannotBeOutputPin(this SolmetorCell cell)
        {
            // A string cell whose result is an error can always be an output pin, even when
            // CanBeOutputPin would refuse it.
            if      (cell is SolmetorCellString && ((SolmetorCogCellResult)cell.CellResult).Value as SolmetorCogError != null)  { return false; }
            return !cell.CanBeOutputPin();
        }

        /// <summary>
        /// PinDataType indicates the corresponding .Net data type for the cell
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type PinDataType(this SolmetorCell cell)
        {
            // This returns null for status, status-light, multi-status and color-label cells, and
            // for any unlisted type. Callers must handle a null Type.
            Type type = null;

            // The image test here reads Face, while PinDataTypeSimpleName reads Value.
            if      (cell.IsInputImage || ((SolmetorCogCellResult)cell.CellResult).Face is SolmetorCogImage)  { type = typeof(Image);                      }
            else if (cell is SolmetorCellFloat || cell is SolmetorCellEditFloat)                              { type = typeof(double);                     }
            else if (cell is SolmetorCellEditInt || cell is SolmetorCellListBox)                              { type = typeof(int);                        }
            else if (cell is SolmetorCellString || cell is SolmetorCellEditString)                            { type = typeof(string);                     }
            else if (cell is SolmetorCellCheckBox)                                                       { type = typeof(bool);                       }
            else if (cell is SolmetorCellButton)                                                         { type = typeof(bool);                       }

            return type;
        }

        /// <summary>
        /// PinDataTypeSimpleName indicates the simple or short name for the .Net data type for the cell.
        /// Often used when creating Sequeces code during conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PinDataTypeSimpleName(this SolmetorCell cell)
        {
            string type = "object";

            // An error cell is reported as "object" before any type check, so even an image or
            // float cell in error maps to "object".
            if      (cell.Error)                                                                    { return type;                               }
            else if (cell.IsInputImage || ((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogImage) { type = "Image";                            }
            else if (cell is SolmetorCellFloat || cell is SolmetorCellEditFloat)                              { type = "double";                           }
            else if (cell is SolmetorCellEditInt || cell is SolmetorCellListBox)                              { type = "int";                              }
            else if (cell is SolmetorCellStatus || cell is SolmetorCellStatusLight || cell is SolmetorCellMultiStatus) { type = "int";                          }
            else if (cell is SolmetorCellString || cell is SolmetorCellEditString)                            { type = "string";                           }
            else if (cell is SolmetorCellColorLabel)                                                     { type = "string";                           }
            else if (cell is SolmetorCellCheckBox)                                                       { type = "bool";                             }
            else if (cell is SolmetorCellButton)                                                         { type = "bool";                             }

            return type;
        }

        /// <summary>
        /// ConstructInputPin returns a new <see cref="Pin"/> instance for the current <see cref="SolmetorCell"/>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Pin ConstructInputPin(this SolmetorCell cell)
        {
            Pin pin = null;

            // Image pins carry no initial value. The other pins are seeded with the cell's current
            // value.
            if      (cell.IsInputImage || ((SolmetorCogCellResult)cell.CellResult).Face is SolmetorCogImage)  { pin = CreatePin<Image>(null);              }
            else if (cell is SolmetorCellFloat || cell is SolmetorCellEditFloat)                              { pin = CreatePin<double>(cell.CellValue);   }
            else if (cell is SolmetorCellEditInt || cell is SolmetorCellListBox)                              { pin = CreatePin<int>(cell.CellValue);      }
            else if (cell is SolmetorCellString || cell is SolmetorCellEditString)                            { pin = CreatePin<string>(cell.CellValue);   }
            else if (cell is SolmetorCellCheckBox)                                                       { pin = CreatePin<bool>(cell.CellValue);     }
            else if (cell is SolmetorCellButton)                                                         { pin = CreatePin<bool>(cell.CellValue);     }

            // pin stays null for unsupported cell types, and null is returned without a name.
            if (pin != null)
            {
                pin.Name = cell.Name;
            }

            return pin;
        }

        /// <summary>
        /// GetViewName indicates the name of the cell when used as a View result
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetViewName(this SolmetorCell cell)
        {
            return String.Format("View({0})", cell.Name);
        }

        /// <summary>
        /// ConstructOuputPin returns a new <see cref="Pin"/> instance for the current <see cref="SolmetorCell"/>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Pin ConstructOutputPin(this SolmetorCell cell)
        {
            Pin pin = null;

            // The input image becomes a View output rather than an Image output. Its name is built
            // by GetViewName, so a cell named A0 gives "View(A0)".
            if      (cell.IsInputImage)                                                             { pin = CreatePin<View>(null);               }
            else if (((SolmetorCogCellResult)cell.CellResult).Value is SolmetorCogImage)                      { pin = CreatePin<Image>(null);              }
            else if (cell is SolmetorCellFloat || cell is SolmetorCellEditFloat)                              { pin = CreatePin<double>(cell.CellValue);   }
            else if (cell is SolmetorCellEditInt || cell is SolmetorCellListBox || cell is SolmetorCellStatus || cell is SolmetorCellStatusLight || cell is SolmetorCellMultiStatus) { pin = CreatePin<int>(cell.CellValue); }
            else if (cell is SolmetorCellString || cell is SolmetorCellEditString || cell is SolmetorCellColorLabel) { pin = CreatePin<string>(cell.CellValue); }
            else if (cell is SolmetorCellCheckBox)                                                       { pin = CreatePin<bool>(cell.CellValue);     }
            else if (cell is SolmetorCellButton)                                                         { pin = CreatePin<bool>(cell.CellValue);     }

            if (pin != null)
            {
                string name = null;

                // The name follows the pin type. Only View pins get the wrapped name; all others
                // use the bare cell name.
                if (pin.Type == typeof(View))                                                       { name = cell.GetViewName();                 }
                else                                                                                { name = cell.Name;                          }

                pin.Name = name;
            }

            return pin;
        }

        /// <summary>
        /// CreatePin returns a new <see cref="GenericPin{T}"/> typed for <typeparamref name="T"/> and holding the given value
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Pin CreatePin<T>(object value = null)
        {
            Pin pin = new GenericPin<T>();
            // Type is set explicitly to T, so callers comparing pin.Type, as ConstructOutputPin
            // does, see the generic argument.
            pin.Type = typeof(T);
            pin.Value = value;
            return pin;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string LookupString(int index)
        {
            // Names and prefixes are fetched by integer index. The same index yields the same
            // string in every method, which is what keeps tag and pin group names in step.
            return global::AssemblyVerification.SecurityHelper.DecryptString(index);
        }
    }
}
