class HCMSettingsMisc
{
    public const string DISTANCE_TO_KNIFE = "DistanceToKnife";
    public const string DISTANCE_TO_COMB = "DistanceToComb";

    public const string LOW_VOLTAGE_THRESHOLD = "LowerVoltageThreshold";
    public const string UPPER_VOLTAGE_THRESHOLD = "UpperVoltageThreshold";
}
