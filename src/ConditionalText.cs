/*
 * Returns a random string from the text group that a subclass's ConditionSelector picks for a
 * value.
 */
using UnityEngine;
using System.Linq;

public abstract class ConditionalText : MonoBehaviour {
	public abstract string[][] Texts { get; }
	public virtual string GetText(float value) {
		return GetRandomText(Texts[ConditionSelector(value)]);
	}

	protected abstract int ConditionSelector(float input);

	public virtual string GetRandomText(string[] texts){
		// The integer Range excludes its upper bound, so every index can come up; an empty group
		// throws.
		return texts.ElementAt(Random.Range(0, texts.Length));
	}
}
