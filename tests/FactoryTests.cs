/*
 * Tests that the factory builds atomic values, XML nodes and JSON items with the expected
 * canonical string and type name, and that bad input fails with the expected error code. Code runs
 * a call, requires it to throw and keeps the message text before the first colon, which these
 * tests treat as the error code. Bad applies Code to each given call and expects FORG0001 from all
 * of them. Type reads an item's type name through its type item. Xml serializes without an XML
 * declaration so that tree output can be compared exactly.
 */
using System;
using Xunit;

namespace org.bramerel.api.Tests {

public class FactoryTests {
  /// <summary>
  /// xUnit builds a new FactoryTests for each test, so this lookup runs once per test.
  /// </summary>
  readonly ItemFactory f = Zorba.getInstance(InMemoryStore.getInstance()).getItemFactory();

  /// <summary>
  /// Split keeps everything before the first colon, so a message with no colon comes back whole; a
  /// call that does not throw fails the test inside Assert.ThrowsAny.
  /// </summary>
  static string Code(Action call) => Assert.ThrowsAny<Exception>(call).Message.Split(':')[0];
  static void Bad(params Func<Item>[] calls) {
    // Each call is wrapped in an Action so Code can catch its exception, and the first call that
    // fails with a different code stops the loop.
    foreach (var call in calls) Assert.Equal("FORG0001", Code(() => call()));
  }
  static string Type(Item i) => i.getType().getStringValue();
  static string Xml(Item i) {
    var o = new SerializationOptions();
    // Without this setting the text would begin with an XML declaration, and the exact comparisons
    // below would not match.
    o.setOmitXMLDeclaration(SerializationOptions.OmitXMLDeclaration.ZORBA_API_OMIT_XML_DECLARATION_YES);
    return i.serialize(o);
  }

  [Fact]
  public void AtomicItemsHaveTheirTypeAndCanonicalValue() {
    // Items created through the copied factory match those made with the original.
    var copy = new ItemFactory(f);
    // The leading plus sign and zeros are dropped, so "+0042" becomes "42".
    var n = copy.createInteger("+0042");
    Assert.Equal(("42", "xs:integer"), (n.getStringValue(), Type(n)));
    // The last argument is the timezone in hours, so 5 becomes +05:00, and 5.5 seconds keeps its
    // single fraction digit.
    var d = f.createDateTime(2020, 1, 2, 3, 4, 5.5, 5);
    Assert.Equal(("2020-01-02T03:04:05.5+05:00", "xs:dateTime"), (d.getStringValue(), Type(d)));
    Assert.Equal("p:l", f.createQName("urn:u", "p", "l").getStringValue());
    // Only the first 2 characters of "hi!" are used, and false means the input is raw data to
    // encode; with true the input is decoded as Base64 text instead.
    Assert.Equal("aGk=", f.createBase64Binary("hi!", 2, false).getStringValue());
    Assert.Equal("true", f.createBoolean(true).getStringValue());
  }

  [Fact]
  public void NodesBuildATreeThatSerializesAsXml() {
    // Nodes created under a parent are attached in call order, which fixes the order of the
    // attribute, text, comment and PI in the output below.
    var doc = f.createDocumentNode("file:///b/", "urn:doc");
    // The element takes its prefix and namespace from the QName, so the serializer must declare
    // xmlns:a on it.
    var root = f.createElementNode(doc, f.createQName("urn:a", "a", "root"), null, false, false);
    // The integer value 7 becomes the attribute text "7".
    f.createAttributeNode(root, f.createQName("id"), null, f.createInteger(7));
    // The < in the text is escaped as &lt; on output.
    f.createTextNode(root, "x<y");
    f.createCommentNode(root, "c");
    f.createPiNode(root, "go", "now", null);
    // Trim removes whitespace the serializer may put around the document content.
    Assert.Equal("<a:root xmlns:a=\"urn:a\" id=\"7\">x&lt;y<!--c--><?go now?></a:root>", Xml(doc).Trim());
    // Node kind 9 is a document, so the root's parent is the document it was created under.
    Assert.Equal(9, root.getParent().getNodeKind());
  }

  [Fact]
  public void JsonItemsSerializeAsJson() {
    // The factory has overloads for item vectors, string vectors and string pairs; each pair
    // becomes a key with a string value.
    var items = new ItemVector();
    items.Add(f.createInteger(1));
    items.Add(f.createJSONNull());
    var strings = new StringVector();
    strings.Add("a");
    var pairs = new StringPairVector();
    pairs.Add(new StringPair("k", "v"));
    Assert.Equal("[1,null]", f.createJSONArray(items).serialize());
    Assert.Equal("[\"a\"]", f.createJSONArray(strings).serialize());
    var obj = f.createJSONObject(pairs);
    Assert.Equal("{\"k\":\"v\"}", obj.serialize());
    // A JSON object is neither atomic nor a node, while JSON null counts as atomic.
    Assert.False(obj.isAtomic() || obj.isNode());
    Assert.True(f.createJSONNull().isAtomic());
    // Objects and arrays report different type names.
    Assert.NotEqual(Type(obj), Type(f.createJSONArray(strings)));
    // The cast to the item-pair vector type picks that overload, and a null vector fails with
    // API0001.
    Assert.Equal("API0001", Code(() => f.createJSONObject((SWIGTYPE_p_std__vectorT_std__pairT_Item_Item_t_t)null)));
  }

  [Fact]
  public void IntegersAreCheckedAgainstTheirRanges() {
    // Negative zero normalises to "0".
    Assert.Equal("0", f.createInteger("-000").getStringValue());
    // createByte takes a char, so -5 goes in through an unchecked cast that wraps it to 0xFFFB;
    // reading back "-5" shows the low byte is taken as a signed byte.
    Assert.Equal("-5", f.createByte(unchecked((char)-5)).getStringValue());
    Assert.Equal("-9223372036854775808", f.createLong(long.MinValue).getStringValue());
    Assert.Equal("xs:unsignedLong", Type(f.createUnsignedLong(ulong.MaxValue)));
    // Rejected values: a non-number, "1.0" with its fraction, 128 one above the byte maximum of
    // 127, 0 as a negative or positive integer, and 1 as a non-positive one.
    Bad(() => f.createInteger("abc"), () => f.createInteger("1.0"), () => f.createByte((char)128),
        () => f.createNegativeInteger(0), () => f.createNonPositiveInteger(1), () => f.createPositiveInteger(0));
  }

  [Fact]
  public void DecimalsAndFloatingPointNumbersAreCheckedAndCanonical() {
    // Whitespace, the plus sign and the leading and trailing zeros are all dropped.
    Assert.Equal("1.5", f.createDecimal(" +01.50 ").getStringValue());
    // A zero fraction removes the decimal point entirely.
    Assert.Equal("2", f.createDecimal("2.0").getStringValue());
    // The double 0.1 is not exactly 0.1 in binary, yet the decimal is "0.1", so the conversion
    // keeps the short form.
    Assert.Equal("0.1", f.createDecimalFromDouble(0.1).getStringValue());
    // A decimal is written out in full with no exponent.
    Assert.Equal("100000000000000000000", f.createDecimalFromDouble(1e20).getStringValue());
    Assert.Equal("-INF", f.createDouble("-INF").getStringValue());
    Assert.Equal("0.1", f.createFloat("0.1").getStringValue());
    // 16777217 is 2^24 + 1, which a float cannot hold, so it rounds to 16777216, and the canonical
    // float text uses exponent form.
    Assert.Equal(("1.6777216E7", 16777216.0), (f.createFloat("16777217").getStringValue(), f.createFloat("16777217").getDoubleValue()));
    // Doubles print with enough digits to round-trip, so the binary error of 0.1 + 0.2 shows.
    Assert.Equal("0.30000000000000004", f.createDouble(0.1 + 0.2).getStringValue());
    Assert.Equal(Math.PI, f.createDouble(Math.PI).getDoubleValue());
    // Values from 1e-6 up to below 1e6 print in plain form and others in E notation: 0.000015 and
    // 0.00001 stay plain, while 1e20 and 1.5e-7 use an exponent.
    Assert.Equal(("0.000015", "0.00001", "1.0E20", "1.5E-7"), (f.createDouble(0.000015).getStringValue(),
        f.createFloat(1e-5f).getStringValue(), f.createDouble(1e20).getStringValue(), f.createDouble(1.5e-7).getStringValue()));
    // Decimals reject an exponent and NaN; doubles and floats reject an incomplete exponent,
    // values beyond their range (1e400 for a double, 1e39 for a float) and lowercase "inf".
    Bad(() => f.createDecimal("1e3"), () => f.createDecimalFromDouble(double.NaN), () => f.createDouble("1.5e"),
        () => f.createDouble("1e400"), () => f.createFloat("1e39"), () => f.createDouble("inf"));
  }

  [Fact]
  public void DatesAndTimesFollowCalendarAndTimezoneRules() {
    // 2024 is a leap year, so February 29 is accepted, while the same day in 2023 fails below.
    Assert.Equal("2024-02-29", f.createDate("2024-02-29").getStringValue());
    // Hour 24 with zero minutes and seconds is the end of the day and rolls over into the next day
    // and year, and the +00:00 offset is written as Z.
    Assert.Equal("2021-01-01T00:00:00Z", f.createDateTime("2020-12-31T24:00:00+00:00").getStringValue());
    // Trailing zeros of the fraction are dropped.
    Assert.Equal("10:00:00.5", f.createTime("10:00:00.500").getStringValue());
    // The fourth argument is the timezone in hours.
    Assert.Equal("01:02:03-03:00", f.createTime(1, 2, 3, -3).getStringValue());
    // Seven fraction digits are kept without rounding up into the next minute.
    Assert.Equal("10:00:59.9999999", f.createTime(10, 0, 59.9999999).getStringValue());
    Assert.Equal("2020-01-02T03:04:00.1234567Z", f.createDateTime(2020, 1, 2, 3, 4, 0.1234567, 0).getStringValue());
    // The final 0 supplies a timezone, which a dateTimeStamp requires; the string below without
    // one fails.
    Assert.Equal("xs:dateTimeStamp", Type(f.createDateTimeStamp(2020, 1, 1, 0, 0, 0, 0)));
    // Rejected: February 29 in 2023, month 13, a two-digit year, minute 60, a 15-hour offset,
    // +14:30, a stamp without a timezone, and hour 24 with a nonzero second.
    Bad(() => f.createDate("2023-02-29"), () => f.createDate(2020, 13, 1), () => f.createDate("20-01-01"),
        () => f.createTime("10:60:00"), () => f.createTime(1, 0, 0, 15), () => f.createTime("10:00:00+14:30"),
        () => f.createDateTimeStamp("2020-01-01T00:00:00"), () => f.createDateTime("2020-01-01T24:00:01"));
  }

  [Fact]
  public void DurationsAreNormalisedAndTheirSubtypesKeepTheirParts() {
    // 13 months carry into 1 year and 1 month.
    Assert.Equal("P1Y1M", f.createDuration("P13M").getStringValue());
    // 90 minutes become 1 hour 30 minutes, the sign is kept, and the trailing zero of 0.50 is
    // dropped.
    Assert.Equal("-PT1H30M0.5S", f.createDuration("-PT90M0.50S").getStringValue());
    // The third and fourth arguments are days and hours: 1 day plus 25 hours carries one day over,
    // giving P2DT1H.
    Assert.Equal("P2DT1H", f.createDuration(0, 0, 1, 25, 0, 0).getStringValue());
    // A zero year-month duration is written P0M.
    Assert.Equal("P0M", f.createYearMonthDuration("P0Y").getStringValue());
    // Rejected: P with no parts, T with no time parts, seconds before T, the mixed signs of 1 and
    // -1, years in a day-time duration, and hours in a year-month duration.
    Bad(() => f.createDuration("P"), () => f.createDuration("P1DT"), () => f.createDuration("P1S"),
        () => f.createDuration(1, 0, -1, 0, 0, 0), () => f.createDayTimeDuration("P1Y"),
        () => f.createYearMonthDuration("PT1H"));
  }

  [Fact]
  public void GregorianPartsAreChecked() {
    // A negative year keeps its sign and four-digit padding.
    Assert.Equal("-0044", f.createGYear("-0044").getStringValue());
    // A month-day has no year, so February 29 is allowed, while April 31 fails below.
    Assert.Equal("--02-29", f.createGMonthDay(2, 29).getStringValue());
    Assert.Equal("---05+01:00", f.createGDay("---05+01:00").getStringValue());
    Assert.Equal("--12", f.createGMonth(12).getStringValue());
    // Rejected: a five-digit year with a leading zero, April 31, day 32, month 0 and month 13.
    Bad(() => f.createGYear("02020"), () => f.createGMonthDay(4, 31), () => f.createGDay("---32"),
        () => f.createGYearMonth(2020, 0), () => f.createGMonth("--13"));
  }

  [Fact]
  public void NamesUrisAndBinariesAreChecked() {
    // The {namespace}prefix:local form sets all three parts from one string.
    var q = f.createQName("{urn:u}p:l");
    Assert.Equal(("urn:u", "p", "l"), (q.getNamespace(), q.getPrefix(), q.getLocalName()));
    // Only the first 4 characters are read, and the hex digits come back in uppercase.
    Assert.Equal("0AFF", f.createHexBinary("0aff!!", 4).getStringValue());
    // With true the input is decoded as Base64, the space is skipped, and the value is written
    // back without it.
    Assert.Equal("aGk=", f.createBase64Binary("aG k=", 5, true).getStringValue());
    Assert.Equal("http://a b", f.createAnyURI("http://a b").getStringValue());
    // Rejected: a colon in an NCName, a prefix with an empty namespace, a name starting with a
    // digit, an unclosed bracket in a URI, two malformed Base64 inputs, and hex with an odd number
    // of digits.
    Bad(() => f.createNCName("a:b"), () => f.createQName("", "p", "l"), () => f.createQName("1x"),
        () => f.createAnyURI("http://[x"), () => f.createBase64Binary("aGl=", 4, true),
        () => f.createBase64Binary("aGk", 3, true), () => f.createHexBinary("0af", 3));
    Assert.Equal("API0003", Code(() => f.createBase64Binary((SWIGTYPE_p_std__istream)null)));
  }

  [Fact]
  public void NodesWithoutParentStandAloneAndBadParentsOrNamesAreErrors() {
    // A null parent gives a standalone node.
    var e = f.createElementNode(null, f.createQName("urn:d", "e"), null, false, false);
    // The child's QName has no namespace, so serializing it under e needs xmlns="" to undo the
    // parent's default namespace.
    var child = f.createElementNode(e, f.createQName("c"), null, false, false);
    // An empty ItemVector gives the attribute an empty value.
    var attr = f.createAttributeNode(null, f.createQName("urn:x", "x", "a"), null, new ItemVector());
    Assert.True(e.getParent().isNull() && attr.getParent().isNull());
    Assert.Equal("<e xmlns=\"urn:d\"><c xmlns=\"\"/></e>", Xml(e));
    Assert.Equal("urn:x", attr.getNamespace());
    f.createTextNode(child, "a");
    // A text node added right after another text child merges with it, so the returned node holds
    // "ab".
    Assert.Equal("ab", f.createTextNode(child, "b").getStringValue());
    // The name must be a QName item; a string item fails with XPTY0004.
    Assert.Equal("XPTY0004", Code(() => f.createElementNode(null, f.createString("e"), null, false, false)));
    // A string item is not a node, so it cannot serve as a parent.
    Assert.Equal("API0003", Code(() => f.createTextNode(f.createString("p"), "t")));
    // This attribute has a namespace but no prefix and fails with API0003, while the no-namespace
    // attribute below is accepted with the same null value.
    Assert.Equal("API0003", Code(() => f.createAttributeNode(e, f.createQName("urn:x", "a"), null, (Item)null)));
    f.createAttributeNode(child, f.createQName("b"), null, (Item)null);
    // A second attribute with the same name on the same element fails with XQDY0025.
    Assert.Equal("XQDY0025", Code(() => f.createAttributeNode(child, f.createQName("b"), null, (Item)null)));
  }
}
}
