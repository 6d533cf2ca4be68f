/*
 * Supplies TypeConverter classes that let a property grid show stored option values as readable
 * text and turn the user's choice back into the stored form. The Boolean ones map true and false
 * to two fixed labels. The list-based ones read a list from application settings through
 * SplitToArray and do one of three things: offer its entries as they are, map an integer index to
 * an entry, or map entries between two parallel lists by shared position. Every drop-down these
 * converters offer is exclusive, so the grid accepts only listed values. Failures inside the
 * overridden conversions are replaced by a new NullReferenceException, in some converters after
 * the original message is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZenroTo.Common.ControlSnapIn.Properties;

namespace ZenroTo.Common.ControlSnapIn.Property {
    /// <summary>
    /// Holds the converters as nested classes, together with the two static lists that only
    /// KeyUnitConverter uses.
    /// </summary>
    public class PropertyConverters {
        #region списки сопоставления для KeyUnitConverter
        /// <summary>
        /// Stored forms of key-unit values, paired by position with toGrid. It is read from
        /// settings once, when PropertyConverters is first initialised, so later changes to the
        /// setting are not seen for the life of the process.
        /// </summary>
        private static List<String> toReg =
            Settings.Default.ConverterKeyUnit_toReg.SplitToArray();

        /// <summary>
        /// Display forms for the entries of toReg: toReg[i] is shown as toGrid[i]. Both settings
        /// must therefore list the same number of entries in the same order.
        /// </summary>
        private static List<String> toGrid =
            Settings.Default.ConverterKeyUnit_toGrid.SplitToArray();

        #endregion

        #region BooleanTypeConverter (Да/Нет)

        /// <summary>
        /// Shows a bool as one of two labels. Converting back yields true only for the exact "Да"
        /// label and false for any other input.
        /// </summary>
        public class BooleanTypeConverter : BooleanConverter {
            /// <summary>
            /// destType is ignored and value is unboxed straight to bool, so a null or non-bool
            /// value throws instead of falling back to the base conversion.
            /// </summary>
            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, System.Type destType) {
                return !((bool) value) ? "Нет" : "Да";
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                // Equals on two strings is an exact, case-sensitive comparison, so the text must
                // match the label character for character to give true.
                return Equals(value, "Да");
            }
        }

        #endregion

        #region StatisticTypeConverter ("XML" - 0 или "БД" - 1)

        /// <summary>
        /// Same two-label pattern as BooleanTypeConverter: false is shown as "XML" and true as the
        /// "Реестр ОС" label, and only that exact label converts back to true.
        /// </summary>
        public class StatisticTypeConverter : BooleanConverter {
            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, System.Type destType) {
                return !((bool) value) ? "XML" : "Реестр ОС";
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                return Equals(value, "Реестр ОС");
            }
        }

        #endregion

        #region UnloadingFlagTypeConverter (Выгружать ли в DB2 и в выходные каталоги...?)

        /// <summary>
        /// Same two-label pattern: false shows the DB2-only label and true shows the label that
        /// names both DB2 and the output directories, and only the second label converts back to
        /// true.
        /// </summary>
        public class UnloadingFlagTypeConverter : BooleanConverter {
            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, System.Type destType) {
                return !((bool) value) ? "Выгружать только в DB2" : "Выгружать в DB2 и в выходные каталоги";
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                return Equals(value, "Выгружать в DB2 и в выходные каталоги");
            }
        }

        #endregion

        #region MQMTypeConverter (Тип менеджера очереди...)

        /// <summary>
        /// Offers the ConverterMQMTypeNames entries as a closed drop-down. The stored value is the
        /// entry text itself, so no conversion override is needed.
        /// </summary>
        public class MQMTypeConverter : StringConverter {
            /// <summary>
            /// Returning true here, together with true from GetStandardValuesExclusive, makes the
            /// grid show a drop-down list that accepts no typed text outside it.
            /// </summary>
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }
            /// <summary>
            /// The list is re-read from settings on every call, so an edited setting shows up the
            /// next time the drop-down opens.
            /// </summary>
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                return new StandardValuesCollection(Settings.Default.ConverterMQMTypeNames.SplitToArray());
            }
        }

        #endregion

        #region ProtocolOfChannelConverter (Протокол канала в системе передачи данных...)

        /// <summary>
        /// Closed drop-down over the ConverterProtocolOfChannelNames entries; the stored value is
        /// the chosen entry text.
        /// </summary>
        public class ProtocolOfChannelConverter : StringConverter {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                return new StandardValuesCollection(Settings.Default.ConverterProtocolOfChannelNames.SplitToArray());
            }
        }

        #endregion

        #region TypeOfChannelConverter Тип канала в системе передачи данных...)

        /// <summary>
        /// Closed drop-down over the ConverterTypeOfChannelNames entries; the stored value is the
        /// chosen entry text.
        /// </summary>
        public class TypeOfChannelConverter : StringConverter {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                return new StandardValuesCollection(Settings.Default.ConverterTypeOfChannelNames.SplitToArray());
            }
        }
        #endregion

        #region MQPortConverter (Порт или диапазон портов...)

        /// <summary>
        /// Closed drop-down over the ConverterTypePortNames entries. Only those exact strings can
        /// be chosen, so a port value outside that list cannot be entered here.
        /// </summary>
        public class MQPortConverter : StringConverter {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                return new StandardValuesCollection(Settings.Default.ConverterTypePortNames.SplitToArray());
            }
        }

        #endregion

        #region TokenTypeConverter (Тип менеджера токенов...)

        /// <summary>
        /// Stores an entry from ConverterTokenDllNames but shows the entry at the same position in
        /// ConverterTokenTypeNames. The two settings must stay parallel in length and order.
        /// </summary>
        public class TokenTypeConverter : StringConverter {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                // The standard values are the stored DLL-name forms; the grid shows each one
                // through ConvertTo.
                return new StandardValuesCollection(Settings.Default.ConverterTokenDllNames.SplitToArray());
            }

            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType) {
                try {
                    // The value is lower-cased before the lookup, so DLL names in the setting must
                    // be written in lower case to match. For example, if a stored value
                    // lower-cases to the second DLL entry, index is 1 and the second type name is
                    // returned.
                    var index = Settings.Default.ConverterTokenDllNames.SplitToArray().IndexOf((value as String).ToLower());
                    return Settings.Default.ConverterTokenTypeNames.SplitToArray()[index];
                } catch (Exception) {
                    // A null value, a name not in the list (IndexOf gives -1, and the indexer then
                    // throws) or a shorter type-name list all end up here as a
                    // NullReferenceException.
                    throw new NullReferenceException();
                }
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                try {
                    // The reverse lookup compares the type name exactly, without changing case,
                    // and returns the DLL name at the same position.
                    var index = Settings.Default.ConverterTokenTypeNames.SplitToArray().IndexOf(value as String);
                    return Settings.Default.ConverterTokenDllNames.SplitToArray()[index];
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }
        }

        #endregion

        #region OpenNewDayConverter (Смена суток...)

        /// <summary>
        /// The stored value is an int index into ConverterOpenNewDayNames, shown as the name at
        /// that index.
        /// </summary>
        public class OpenNewDayConverter : StringConverter {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                // Builds the indices 0 to n-1, one per configured name; with three names the
                // drop-down holds 0, 1 and 2. The Select is an identity projection.
                var openNewDayArr = Enumerable.Range(0, Settings.Default.ConverterOpenNewDayNames.SplitToArray().Count)
                    .Select(x => x).ToArray();
                return new StandardValuesCollection(openNewDayArr);
            }

            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType) {
                try {
                    // value must be a boxed int. A null, another type, or an index at or beyond
                    // the list length fails and is rethrown as a NullReferenceException.
                    return Settings.Default.ConverterOpenNewDayNames.SplitToArray()[(int)value];
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                try {
                    // Text not in the list is not an error: IndexOf returns -1 and that -1 becomes
                    // the stored value.
                    return Settings.Default.ConverterOpenNewDayNames.SplitToArray().IndexOf(value as String);
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }
        }

        #endregion

        #region QueryBaseOfKeysConverter (Запросы к базе за...)

        /// <summary>
        /// Same index-to-name scheme as OpenNewDayConverter, over ConverterQueryBaseOfKeysNames,
        /// but built on Int32Converter.
        /// </summary>
        public class QueryBaseOfKeysConverter : Int32Converter {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                // One index per configured name, from 0 up to one less than the count.
                var queryBaseOfKeysArr = Enumerable.Range(0, Settings.Default.ConverterQueryBaseOfKeysNames.SplitToArray().Count)
                    .Select(x => x).ToArray();
                return new StandardValuesCollection(queryBaseOfKeysArr);
            }

            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType) {
                try {
                    return Settings.Default.ConverterQueryBaseOfKeysNames.SplitToArray()[(int)value];
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                try {
                    // Unmatched text returns -1 rather than throwing.
                    return Settings.Default.ConverterQueryBaseOfKeysNames.SplitToArray().IndexOf(value as String);
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }
        }

        #endregion

        #region ServiceRunConverter (Работа (запуск/остановка) службы...)

        /// <summary>
        /// Index-to-name scheme over ConverterServiceRun: the stored int selects which entry is
        /// displayed.
        /// </summary>
        public class ServiceRunConverter : Int32Converter {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                // The indices 0 to n-1 become the drop-down values.
                var serviceArr = Enumerable.Range(0, Settings.Default.ConverterServiceRun.SplitToArray().Count)
                    .Select(x => x).ToArray();
                return new StandardValuesCollection(serviceArr);
            }

            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType) {
                try {
                    return Settings.Default.ConverterServiceRun.SplitToArray()[(int)value];
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                try {
                    // The position of the chosen text becomes the stored int, or -1 if the text is
                    // not found.
                    return Settings.Default.ConverterServiceRun.SplitToArray().IndexOf(value as String);
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }
        }

        #endregion

        #region AutoRunConverter (Запуск процессов в автомате...)

        /// <summary>
        /// Uses only the stored values 0 and 2, which map to positions 0 and 1 of ConverterAutoRun.
        /// </summary>
        public class AutoRunConverter : Int32Converter {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                // The drop-down lists 2 before 0, so the entry at position 1 appears first.
                var autoRunArr = new[] {2, 0};
                return new StandardValuesCollection(autoRunArr);
            }

            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType) {
                try {
                    // Stored value 2 is shifted to position 1 before indexing. Example: 2 shows
                    // the second entry, and 0 shows the first.
                    if ((int)value == 2) {
                        value = 1;
                    }
                    return Settings.Default.ConverterAutoRun.SplitToArray()[(int)value];
                } catch (Exception e) {
                    // The original error text is shown to the user before it is replaced, because
                    // the rethrown exception carries none of it.
                    MessageBox.Show(e.Message);
                    throw new NullReferenceException();
                }
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                try {
                    // The reverse shift of ConvertTo: position 1 becomes stored value 2, and
                    // position 0 stays 0. The list is split and searched again for each IndexOf
                    // call.
                    if (Settings.Default.ConverterAutoRun.SplitToArray().IndexOf(value as String) != 0) {
                        return Settings.Default.ConverterAutoRun.SplitToArray().IndexOf(value as String) + 1;
                    }
                    return Settings.Default.ConverterAutoRun.SplitToArray().IndexOf(value as String);
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }
        }

        #endregion

        #region YesNoConverter (Да/Нет...)

        /// <summary>
        /// Index-to-name scheme over ConverterYesNo, with the drop-down order reversed.
        /// </summary>
        public class YesNoConverter : Int32Converter {

            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                // Each index x becomes n-1-x, so two entries give {1, 0} and three give {2, 1, 0];
                // the last entry is offered first.
                var yesNoArr = Enumerable.Range(0, Settings.Default.ConverterYesNo.SplitToArray().Count)
                    .Select(x => Settings.Default.ConverterYesNo.SplitToArray().Count - 1 - x).ToArray();
                return new StandardValuesCollection(yesNoArr);
            }

            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType) {
                try {
                    // The stored int indexes ConverterYesNo directly; an out-of-range value shows
                    // a message box and then throws.
                    return Settings.Default.ConverterYesNo.SplitToArray()[(int)value];
                } catch (Exception e) {
                    MessageBox.Show(e.Message);
                    throw new NullReferenceException();
                }
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                try {
                    // The chosen text's position is stored; unknown text gives -1.
                    return Settings.Default.ConverterYesNo.SplitToArray().IndexOf(value as String);
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }
        }

        #endregion

        #region TypeStatisticConverter (Тип выгрузки статистики...)

        /// <summary>
        /// Index-to-name scheme over ConverterTypeStatistic, in natural order.
        /// </summary>
        public class TypeStatisticConverter : Int32Converter {

            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                // Indices 0 to n-1, one per configured entry.
                var typeStatisticArr = Enumerable.Range(0, Settings.Default.ConverterTypeStatistic.SplitToArray().Count)
                    .Select(x => x).ToArray();
                return new StandardValuesCollection(typeStatisticArr);
            }

            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType) {
                try {
                    // The value is cast to int and used as a position in the list; a bad value
                    // shows a message box before the NullReferenceException.
                    return Settings.Default.ConverterTypeStatistic.SplitToArray()[(int)value];
                } catch (Exception e) {
                    MessageBox.Show(e.Message);
                    throw new NullReferenceException();
                }
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                try {
                    return Settings.Default.ConverterTypeStatistic.SplitToArray().IndexOf(value as String);
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }
        }

        #endregion

        #region KeyUnitConverter

        /// <summary>
        /// Maps between the stored forms in toReg and the display forms in toGrid by shared
        /// position. Unlike the other converters, its lists are not re-read on each call.
        /// </summary>
        public class KeyUnitConverter : StringConverter {


            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                // Offers the stored forms; the grid shows each one through ConvertTo as its toGrid
                // counterpart.
                return new StandardValuesCollection(toReg);
            }

            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType) {
                try {
                    // A null value, or one not found in toReg, yields null instead of an
                    // exception.
                    if (value != null) {
                        var index = toReg.IndexOf(value.ToString());
                        // If toGrid has fewer entries than toReg, this indexer throws, which ends
                        // in a message box and a NullReferenceException.
                        if (index >= 0)
                            return toGrid[index];
                    }
                    return null;
                } catch (Exception e) {
                    MessageBox.Show(e.Message);
                    throw new NullReferenceException();
                }
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                try {
                    if (value != null) {
                        // Reverse lookup: the display text's position in toGrid selects the stored
                        // form in toReg. Unmatched text yields null.
                        var index = toGrid.IndexOf(value.ToString());
                        if (index >= 0)
                            return toReg[index];
                    }
                    return null;
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }
        }
        #endregion "KeyUnitConverter (Сопоставление должностей из AAIS и АРМ...)"

        #region UseIpConverter (Способы соединения OWEN с ТА/ССПИ...)

        /// <summary>
        /// Stores an int index into ConverterUseIp and shows the entry at that index, although it
        /// is built on StringConverter.
        /// </summary>
        public class UseIpConverter : StringConverter {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context) {
                return true;
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context) {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
                // The drop-down holds the indices 0 to n-1 as ints, not the entry strings.
                var useIpArr = Enumerable.Range(0, Settings.Default.ConverterUseIp.SplitToArray().Count)
                    .Select(x => x).ToArray();
                return new StandardValuesCollection(useIpArr);
            }

            public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType) {
                try {
                    // value must be a boxed int within the list's range. Otherwise a message box
                    // shows the error and a NullReferenceException follows.
                    return Settings.Default.ConverterUseIp.SplitToArray()[(int)value];
                } catch (Exception e) {
                    MessageBox.Show(e.Message);
                    throw new NullReferenceException();
                }
            }

            public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value) {
                try {
                    // The position of the chosen text becomes the stored index, or -1 for unknown
                    // text.
                    return Settings.Default.ConverterUseIp.SplitToArray().IndexOf(value as String);
                } catch (Exception) {
                    throw new NullReferenceException();
                }
            }
        }

        #endregion

    }
}
