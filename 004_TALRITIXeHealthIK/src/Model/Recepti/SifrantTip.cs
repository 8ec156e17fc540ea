namespace TALRITIX.eHealth.IK.Model.Recepti
{
	#region ENUMS

	// ReSharper disable once InconsistentNaming
	public enum SifrantTip
	{
		/// <summary>
		/// This is the only member, so it is value 0 and the default for any SifrantTip field.
		/// </summary>
		MagistralniPripravki
	}

	#endregion
}
