using SollaVex.Business.Dto;
using SollaVex.Business.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SollaVex.Infrastructure.Helpers
{
    /// <summary>
    /// The object types to choose from in the selection dialog: Id is the ObjectTypesType value,
    /// Description its localized description. None is not offered.
    /// </summary>
    public static class ObjectsTypeHelper
    {
        public static IEnumerable<SelectionItem> Get()
        {
            return Enum.GetValues(typeof(ObjectTypesType)).Cast<ObjectTypesType>()
                .Where(t => t != ObjectTypesType.None)
                .Select(t => new SelectionItem { Id = (int)t, Description = t.GetDescription() });
        }
    }
}
