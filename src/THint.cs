/*
 * Pairs display text with a color, but equality and hashing use only the text, so two hints
 * differing just in color compare equal.
 */
using UnityEngine;

public struct THint : System.IEquatable<THint>
{
    public string Text;
    public UnityEngine.Color TextColor;
    public THint(string text, UnityEngine.Color color)
    {
        Text = text;
        TextColor = color;
    }
    #region IEquatable implementation
    public bool Equals(THint other)
    {
        return other.Text == Text;
    }
    #endregion
    public override bool Equals(object obj)
    {
        // Null and objects of any other type give false.
        if (obj is THint)
        {
            return Equals((THint)obj);
        }
        return false;
    }
    public override int GetHashCode()
    {
        return Text.GetHashCode();
    }
}
