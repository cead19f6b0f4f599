/*
 * Supplies a fixed list of sixteen choices as anonymous `Id`/`Name` pairs. `Id` is a double, and
 * `Name` is Polish text combining a kind and a condition. Several `Id` values repeat across
 * entries, such as 1.2, 1.3 and 1.4, so `Id` alone does not identify an entry; only the `Name` and
 * the position in the list are distinct. The list order is the display order, and each enumeration
 * yields new objects.
 */
using SollaVex.Language;
using System.Collections.Generic;

namespace SollaVex.Infrastructure.Helpers
{
    public class EarthKrHelper
    {
        public static IEnumerable<object> Get()
        {
            yield return new
            {
                Id = 1.4,
                Name = "Uziom poziomy, Grunt suchy"
            };
            yield return new
            {
                Id = 2.2,
                Name = "Uziom poziomy, Grunt wilgotny"
            };
            yield return new
            {
                Id = 3.0,
                Name = "Uziom poziomy, Grunt mokry"
            };
            yield return new
            {
                Id = 1.2,
                Name = "Pionowy od 2.5 do 5m, Grunt suchy"
            };
            yield return new
            {
                Id = 1.6,
                Name = "Pionowy od 2.5 do 5m, Grunt wilgotny"
            };
            yield return new
            {
                Id = 2.0,
                Name = "Pionowy od 2.5 do 5m, Grunt mokry"
            };
            yield return new
            {
                Id = 1.1,
                Name = "Pionowy ponad 5m, Grunt suchy"
            };
            yield return new
            {
                Id = 1.2,
                Name = "Pionowy ponad 5m, Grunt wilgotny"
            };
            yield return new
            {
                Id = 1.3,
                Name = "Pionowy ponad 5m, Grunt mokry"
            };
            yield return new
            {
                Id = 1.3,
                Name = "Kratowy SE < 900m², ro < 200Ω, Grunt suchy"
            };
            yield return new
            {
                Id = 1.8,
                Name = "Kratowy SE < 900m², ro < 200Ω, Grunt wilgotny"
            };
            yield return new
            {
                Id = 2.4,
                Name = "Kratowy SE < 900m², ro < 200Ω, Grunt mokry"
            };
            yield return new
            {
                Id = 1.1,
                Name = "Kratowy SE ≥ 900m2, ro < 200Ω, Grunt suchy"
            };
            yield return new
            {
                Id = 1.3,
                Name = "Kratowy SE ≥ 900m2, ro < 200Ω, Grunt wilgotny"
            };
            yield return new
            {
                Id = 1.4,
                Name = "Kratowy SE ≥ 900m2, ro < 200Ω, Grunt mokry"
            };
            yield return new
            {
                Id = 1.0,
                Name = "Wewnątrz budynku lub sprawdzanie ciągłości"
            };
        }
    }
}
