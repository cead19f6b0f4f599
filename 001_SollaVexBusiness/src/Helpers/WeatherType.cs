/*
 * Lists weather conditions starting at 1, so Cloudy is 2 and Rainy 3; a value of 0, the enum
 * default, matches no member.
 */
using SollaVex.Business.ApplicationSettings;

namespace SollaVex.Business.Helpers {
    public enum WeatherType {
        [LocalizeDescription(typeof(Language.Resources), "string_protweathers_sunny")]
        WeatherTypeSunny = 1,
        [LocalizeDescription(typeof(Language.Resources), "string_protweathers_cloudy")]
        WeatherTypeCloudy,
        [LocalizeDescription(typeof(Language.Resources), "string_protweathers_rainy")]
        WeatherTypeRainy
    }
}
