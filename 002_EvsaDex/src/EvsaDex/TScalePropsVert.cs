using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace EvsaDex
{
	public partial class TScalePropsVert : TScaleProps

	{
		public partial class MetaTScalePropsVert : TScaleProps.MetaTScaleProps
		{
			/// <summary>
			/// The class parent links to the TScaleProps class reference so inheritance queries
			/// walk up to it.
			/// </summary>
			public MetaTScalePropsVert()
			{
				base.FInstanceTypeHandle = typeof(TScalePropsVert).TypeHandle;
				base.FClassParent = TScaleProps.MetaTScaleProps.Instance;
			}
			static MetaTScalePropsVert()
			{
				TScalePropsVert.MetaTScalePropsVert.Instance = new TScalePropsVert.MetaTScalePropsVert();
            }
			public override System.Object __n44d8890f883820620ec58307()
			{
				return new TScalePropsVert();
			}
		}
		

		/// <summary>
		/// The base constructor runs first, then the location defaults to left. The scale type is
		/// not changed here.
		/// </summary>
		public TScalePropsVert()
		{
			FScaleLoc= TScaleLocationVert.slLeft;
		}
		/// <summary>
		/// Left maps to the linear vertical type and right to the log vertical type. Any other
		/// location leaves FScaleType unchanged but still stores the location and raises Changed.
		/// </summary>
		public void SetScaleLoc(TScaleLocationVert value)
		{
			FScaleLoc=value;
			switch(FScaleLoc)
			{
				case TScaleLocationVert.slLeft:
					FScaleType=TScaleType.stLinVertical;
					break;
				case TScaleLocationVert.slRight:
					FScaleType=TScaleType.stLogVertical;
					break;
			}
			Changed();
		}
		[System.ComponentModel.Browsable(true)]      
		public TScaleLocationVert ScaleLocation
		{																   

			get
			{
				TScaleLocationVert result = FScaleLoc;
				return result;
			}
			set
			{
				SetScaleLoc(value);
			}
		}		
    }
}
