/*
 * Exposes an attribute's values as a read-only list, with emptiness and first-value shortcuts.
 */
using System.Collections.Generic;

namespace TALRITIX.eHealth.IK.Model.Attributes
{
	public interface IMultiValueAttribute
	{
		IReadOnlyList<string> Values { get; }

		bool HasValues { get; }

		string FirstValue { get; }
	}
}
