/*
 * Wraps one journal record field DTO as dependency properties, so views can bind to its name,
 * value, value type, caption and owning record. The DTO constructor copies each value across and
 * keeps both the DTO and the owning JournalRecordVM. It then computes a localized caption.
 */
using System;
using System.Windows;
using AlraNix.DTO;
using WelnoRo.LanguageManager;

namespace WelnoRo.ViewModel.Common {
    public class JournalRecordFieldVM : AVM<JournalRecordFieldDTO> {
        #region Static
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(String), typeof(JournalRecordFieldVM), new UIPropertyMetadata(""));

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(JournalRecordFieldVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ValueTypeProperty = DependencyProperty.Register("ValueType", typeof(Type), typeof(JournalRecordFieldVM), new UIPropertyMetadata(null));

        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(String), typeof(JournalRecordFieldVM), new UIPropertyMetadata("Unknown"));

        /// <summary>
        /// The default is written as 0L so the boxed default matches the Int64 property type; a
        /// plain 0 would be an Int32 and registration would fail.
        /// </summary>
        public static readonly DependencyProperty RecordIDProperty = DependencyProperty.Register("RecordID", typeof(Int64), typeof(JournalRecordFieldVM), new UIPropertyMetadata(0L));

        public static readonly DependencyProperty BelongsToRecordProperty = DependencyProperty.Register("BelongsToRecord", typeof(JournalRecordVM), typeof(JournalRecordFieldVM), new UIPropertyMetadata(null));
        #endregion

        #region Constructor
        public JournalRecordFieldVM() {
            // Gives a parameterless instance Object as its type instead of the registered null
            // default.
            ValueType = typeof(Object);
        }

        public JournalRecordFieldVM(JournalRecordFieldDTO pDto, JournalRecordVM pOwner) {
            DataTransferObject = pDto;
            BelongsToRecord = pOwner;
            Name = pDto.Name;
            RecordID = pDto.ID;
            ValueType = pDto.Type;
            Value = pDto.Value;
            // Set last because the lookup receives this instance, so Name and the other copied
            // values must already be in place.
            Caption = LanguageManager.LanguageManager.GetCaptionFromJournalRecordField(this);
        }
        #endregion

        #region Properties
        public String Caption {
            get { return (String)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public Object Value {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Type ValueType {
            get { return (Type)GetValue(ValueTypeProperty); }
            set { SetValue(ValueTypeProperty, value); }
        }

        public String Name {
            get { return (String)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public Int64 RecordID {
            get { return (Int64)GetValue(RecordIDProperty); }
            set { SetValue(RecordIDProperty, value); }
        }

        public JournalRecordVM BelongsToRecord {
            get { return (JournalRecordVM)GetValue(BelongsToRecordProperty); }
            set { SetValue(BelongsToRecordProperty, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// For example, Name "Total", ValueType System.Decimal and Value 12.50 give "Total
        /// (System.Decimal) 12.50"; a null Value or ValueType just leaves that part empty.
        /// </summary>
        public override string ToString() {
            return Name + " (" + ValueType + ") " + Value;
        }

        #endregion

    }
}
