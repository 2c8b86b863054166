using System;

namespace BravoNor.Core.Annotations {
	[Flags]
	public enum ImplicitUseTargetFlags {
		/// <summary>Only entity marked with attribute considered used.</summary>
		Default = Itself,

		/// <summary>Indicates implicit use only itself or its static members.</summary>
		Itself = 1,

		/// <summary>Indicates that the members of this entity should be considered used.</summary>
		Members = 2,

		/// <summary>
		///     Indicates that this entity and all its members should be considered used.
		/// </summary>
		WithMembers = 3
	}
}
