/*
 * Base for special operations that print a given text on a chosen part of the receipt tape, where
 * Cut is true whenever Tape carries the Cut flag. Normalization first sends a resume or continue
 * command when the device reports a paper-out sub-mode. Validation then sets ErrorsPrevStates: an
 * error state for models outside WithTape or when one device setting is zero, otherwise an empty
 * state, possibly followed by applying device settings to this operation.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Operations {
    /// <summary>
    /// Специальная операция - части ленты чековой ленты.
    /// </summary>
    abstract class BaseSpecialTape : BaseSpecial< SpecialTapeInfo > {
        /// <summary>
        /// Инициализация операции.
        /// </summary>
        /// <param name="device">Устройство.</param>
        /// <param name="params">Параметры.</param>
        protected BaseSpecialTape( Device device, OperationParams @params ) : base( device, @params ) { }

        /// <summary>
        /// Часть ленты.
        /// </summary>
        [ DescriptionRequest( "Tape", DescriptionRequestEntity.Operations ) ]
        public TapeType Tape { get; protected set; }

        /// <summary>
        /// Отрезать ленту?
        /// </summary>
        public bool Cut => Tape.HasFlag( TapeType.Cut );

        /// <summary>
        /// Текст.
        /// </summary>
        [ DescriptionRequest( "Text", DescriptionRequestEntity.Operations ) ]
        public string Text { get; protected set; }

        /// <summary>
        /// Base normalization runs first; each of the three paper-out sub-modes gets its own
        /// command, and since the sub-mode holds one value, at most one command is written.
        /// </summary>
        protected override void NormalizeRequestParams() {
            base.NormalizeRequestParams();
            if ( Device.SubMode == SubMode.PassiveOutOfPaper )
                Write( Commands.ResumeAfterPaperOut );
            if ( Device.SubMode == SubMode.ActiveOutOfPaper )
                Write( Commands.ResumeAfterPaperOut );
            if ( Device.SubMode == SubMode.AfterActiveOutOfPaper )
                Write( Commands.ContinuePrint );
        }

        protected override void CheckRequestParams() {
            base.CheckRequestParams();
            // Models outside the WithTape group get an error state and skip every later check.
            if ( !Device.Model.In( DeviceModel.WithTape ) ) {
                ErrorsPrevStates = CreateErrorPrevState();
                return;
            }

            // Text matching the pattern yields an empty error state without consulting either
            // device setting below.
            if ( Patterns.Text.IsMatch( Text ) ) {
                ErrorsPrevStates = new ErrorPrevState();
                return;
            }

            if ( Device.Settings[ StringTable.Get( "", 62832 ) ] == 0 ) {
                ErrorsPrevStates = CreateErrorPrevState();
                return;
            }

            ErrorsPrevStates = new ErrorPrevState();
            // Settings are applied to this operation only when this second setting equals 1;
            // otherwise the empty state set above stands.
            if ( Device.Settings[ StringTable.Get( "", 62817 ) ] == 1 )
                Device.Settings.Apply( this );
        }
    }
}
