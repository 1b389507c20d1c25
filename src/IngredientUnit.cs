/// <summary>
/// Measuring units for an ingredient; Spoon is the default (zero) value.
/// </summary>
public enum IngredientUnit { Spoon, Cup, Bowl, Piece }
