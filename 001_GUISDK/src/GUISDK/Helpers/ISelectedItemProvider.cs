/*
 * Exposes the Guid id of a selected item.
 */
using System;

namespace GUISDK.Helpers
{
    public interface ISelectedItemProvider
    {
        Guid Id { get; }
    }
}
