/*
 * Redeclares the four System.Object members with EditorBrowsable(Never), so IntelliSense hides
 * them on any interface that inherits this one and shows only that interface's own members.
 */
using System;

namespace TaskbarDock.API
{
    /// <summary>
    /// The attribute on the interface itself also keeps the interface's name out of completion
    /// lists.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IHideObjectMembers
    {
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        Type GetType();
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        int GetHashCode();
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        String ToString();
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        Boolean Equals(Object obj);
    }
}
