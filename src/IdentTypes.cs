namespace org.bramerel.api {

/// <summary>
/// The kinds and quantifiers of SequenceType and TypeIdentifier. Both cross to the native side as
/// their ordinals, so the order of the members is the native numbering.
/// </summary>
public class IdentTypes {
  /// <summary>
  /// One kind for each create...Type method of either class, and INVALID_TYPE for a type that
  /// could not be made.
  /// </summary>
  public enum Kind {
    NAMED_TYPE,
    ELEMENT_TYPE,
    ATTRIBUTE_TYPE,
    DOCUMENT_TYPE,
    PI_TYPE,
    TEXT_TYPE,
    COMMENT_TYPE,
    ANY_NODE_TYPE,
    ITEM_TYPE,
    EMPTY_TYPE,
    ATOMIC_OR_UNION_TYPE,
    STRUCTURED_ITEM_TYPE,
    SCHEMA_ELEMENT_TYPE,
    SCHEMA_ATTRIBUTE_TYPE,
    NAMESPACE_TYPE,
    JSON_ITEM_TYPE,
    JSON_OBJECT_TYPE,
    JSON_ARRAY_TYPE,
    INVALID_TYPE
  };

  /// <summary>
  /// Exactly one, optional (?), one or more (+), zero or more (*).
  /// </summary>
  public enum Quantifier {
    QUANT_ONE,
    QUANT_QUESTION,
    QUANT_PLUS,
    QUANT_STAR
  };
}

}
