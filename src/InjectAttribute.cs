using System;

/// <summary>
/// This class is used to mark a field where a value can be injected by a given IInjector.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class InjectAttribute : Attribute
{

	/// <summary>
	/// When non-empty, lookup uses this name instead of the field type.
	/// </summary>
	public string name;
	public InjectAttribute() { }

	public InjectAttribute(string name) {
		this.name = name;
	}
}
