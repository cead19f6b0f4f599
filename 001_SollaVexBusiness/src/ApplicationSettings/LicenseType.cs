/*
 * Four license kinds, numbered 0 to 3 in declaration order.
 */
namespace SollaVex.Business.ApplicationSettings;

public enum LicenseType
{
    Demo,

    Lumo,

    Pro,

    Expert
}
