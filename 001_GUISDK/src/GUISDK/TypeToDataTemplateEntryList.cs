/*
 * A named list of TypeToDataTemplateEntry items that adds nothing to List.
 */
using System.Collections.Generic;

namespace GUISDK
{
    public class TypeToDataTemplateEntryList : List<TypeToDataTemplateEntry>
    {
    }
}
