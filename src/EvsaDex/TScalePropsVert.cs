using System;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;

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
			public override System.Object Create()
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
		/// Keeps the inherited scale type in step with the location, left or right, so drawing
		/// code that reads the scale type follows this setting.
		/// </summary>
		public void SetScaleLoc(TScaleLocationVert value)
		{
			FScaleLoc=value;
			switch(FScaleLoc)
			{
				case TScaleLocationVert.slLeft:
					FScaleType=TScaleType.stLeft;
					break;
				case TScaleLocationVert.slRight:
					FScaleType=TScaleType.stRight;
					break;
			}
			Changed();
		}
		[System.ComponentModel.Browsable(true)]      
		public TScaleLocationVert ScaleLocation
		{																   

			get
			{
				return FScaleLoc;
			}
			set
			{
				SetScaleLoc(value);
			}
		}		
    }
}
