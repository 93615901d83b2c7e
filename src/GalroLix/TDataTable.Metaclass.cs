/*
 * Metaclass object for TDataTable. One Prototype instance is built by the static constructor and
 * records TDataTable's type handle. CreateInstance makes new tables from it, and registry updates
 * go to TComponentHelper.
 */
namespace GalroLix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using GalroLix;

    public partial class TDataTable
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class DataTableClass : ObjectClass
        {
            public static DataTableClass Prototype;

            public DataTableClass()
            {
                FInstanceTypeHandle = typeof(TDataTable).TypeHandle;
            }

            static DataTableClass()
            {
                Prototype = new DataTableClass();
            }

            /// <summary>
            /// Returns a new TDataTable owned by AOwner, built by the public constructor, so it
            /// starts as a 1 by 1 table.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return new TDataTable(AOwner);
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry((ObjectClass)this, Register, ClassID, ProgID);
            }
        }
    }
}
