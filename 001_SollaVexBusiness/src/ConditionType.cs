/// <summary>
/// Internal codes 0 to 8 for kinds of condition, from NetworkDescription through SwzWspK.
/// </summary>
internal enum ConditionType
{
    NetworkDescription = 0,

    VoltageIsoTest = 1,

    VoltageIsoCableTest = 2,

    TemperatureMeasuring = 3,

    VoltageUo = 4,

    VoltageUff = 5,

    WeatherDescription = 6,

    EarthKr = 7,

    SwzWspK = 8
}
