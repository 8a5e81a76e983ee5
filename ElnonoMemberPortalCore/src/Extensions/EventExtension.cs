/*
 * Turns event categories into localized display text and finds event-month keys in a list. The
 * month lookup relies on DateFormatter.EqualsEventMonth, so only the leading year-and-month part
 * of each string is compared.
 */
using System.Collections.Generic;
using System.Linq;
using Cirrious.CrossCore;
using Elnono.PellaNia.Framework.Core.Diagnostics;
using Elnono.MemberPortal.Contracts.DataTransferObjects;
using Elnono.MemberPortal.Core.Models;
using Elnono.MemberPortal.Core.Resources;

namespace Elnono.MemberPortal.Core.Extensions
{
    public static class EventExtension
    {
        public static string ToTranslatedString(this EventCategory category, bool unknownIsAll = false)
        {
            // Each named category has its own resource string. A value with no case, such as a
            // number cast to the enum, falls to default and shows the enum's own name.
            switch (category)
            {
                case EventCategory.Fair:
                    return CoreResources.Enum_EventCategory_Fair;
                case EventCategory.CompanyInternal:
                    return CoreResources.Enum_EventCategory_CompanyInternal;
                case EventCategory.CompanyExternal:
                    return CoreResources.Enum_EventCategory_CompanyExternal;
                case EventCategory.College:
                    return CoreResources.Enum_EventCategory_College;
                case EventCategory.Information:
                    return CoreResources.Enum_EventCategory_Information;
                case EventCategory.Projektbesuche:
                    return CoreResources.Enum_EventCategory_Projektbesuche;
                case EventCategory.Unknown:
                    return unknownIsAll
                        ? CoreResources.Enum_EventCategory_Unknown
                        : CoreResources.Enum_EventCategory_College;
                default:
                    return category.ToString();
            }
        }

        /// <summary>
        /// Returns the first list entry whose first seven characters equal those of value, so a
        /// stored "yyyy.MM|count" entry is found from a bare "yyyy.MM". With no match, or a value
        /// under seven characters, the value itself comes back.
        /// </summary>
        public static string GetEventMonth(this IList<string> list, string value)
        {
            return list.FirstOrDefault(m => DateFormatter.EqualsEventMonth(m, value)) ?? value;
        }
    }
}
