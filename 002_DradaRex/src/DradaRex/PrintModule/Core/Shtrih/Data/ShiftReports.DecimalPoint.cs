using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Data
{
    internal partial class ReportConnectionHandler
    {
        private DecimalPointSetting _decimalPoint;

        /// <summary>Положение десятичной точки в ценах ФР</summary>
        public DecimalPointSetting DecimalPoint
        {
            get { return _decimalPoint ?? (_decimalPoint = new DecimalPointSetting(_kkt)); }
        }
    }

    /// <summary>
    /// Положение десятичной точки (команда 0x20): цены с двумя знаками после точки (копейки) или целые.
    /// ФР сообщает его флагом «десятичная точка — 2 знака» в своём состоянии (0x11).
    /// </summary>
    internal class DecimalPointSetting
    {
        private readonly CashboxFiscalRegister _kkt;

        public DecimalPointSetting(CashboxFiscalRegister kkt)
        {
            _kkt = kkt;
        }

        /// <summary>Задаёт положение точки: twoDigits — два знака, иначе цены целые</summary>
        public void SetPrices(bool twoDigits)
        {
            if (twoDigits)
                _kkt.DeviceMetrics.Flags |= FrFlag.DecimalPoint2Sign;
            else
                _kkt.DeviceMetrics.Flags &= ~FrFlag.DecimalPoint2Sign;
        }
    }
}
