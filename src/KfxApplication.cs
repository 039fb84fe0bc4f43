using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Runtime.InteropServices ;using Kofax.ReleaseLib ;namespace GALRANIA.Common.Kofax{

	/// <summary>
	/// Values are explicit, so reordering members keeps each number unchanged.
	/// </summary>
	enum KfxApplication
	{
		Capture = 0,
		OldCapture = 1,
		Express = 2,
		TotalAgility = 3
	}
}
