using System;

namespace BravoNor.Core.Annotations {
	[Flags]
	public enum ImplicitUseKindFlags {
		/// <summary>Implicit access, assignment and instantiation with a fixed constructor signature.</summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

		/// <summary>Indicates implicit access.</summary>
		Access = 1,

		/// <summary>Indicates implicit assignment.</summary>
		Assign = 2,

		/// <summary>
		///     Indicates implicit instantiation with fixed(known) constructor signature. It allows to avoid false-positive
		///     warnings.
		/// </summary>
		InstantiatedWithFixedConstructorSignature = 4,

		/// <summary>
		///     Indicates implicit instantiation with no fixed(known) constructor signature. All constructors are treated as
		///     used implicitly.
		/// </summary>
		InstantiatedNoFixedConstructorSignature = 8
	}
}
