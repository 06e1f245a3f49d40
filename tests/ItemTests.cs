/*
 * Tests reading items back: their kind, type, typed value, effective boolean value, parent and
 * serialization, plus the pair and vector wrappers. Items come from the factory, from XML parsed
 * by the data manager, or from single-item query results. All opens an iterator, collects items
 * until next returns false, then closes it. It passes a fresh Item to each next call because next
 * fills the Item it is given, and reusing one would leave the list holding the same object. Code
 * keeps the message text before the first colon as the error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Opts = org.bramerel.api.SerializationOptions;

namespace org.bramerel.api.Tests {

public class ItemTests {
  readonly Zorba zorba = Zorba.getInstance(InMemoryStore.getInstance());
  /// <summary>
  /// The engine is asked for the factory on each use rather than storing it.
  /// </summary>
  ItemFactory F => zorba.getItemFactory();

  static string Code(Action call) => Assert.ThrowsAny<Exception>(call).Message.Split(':')[0];

  static List<Item> All(Iterator it) {
    var items = new List<Item>();
    it.open();
    for (var item = new Item(); it.next(item); item = new Item()) items.Add(item);
    it.close();
    return items;
  }

  Item Doc(string xml) => zorba.getXmlDataManager().parseXMLtoItem(xml);
  /// <summary>
  /// Single throws unless the query yields exactly one item.
  /// </summary>
  Item Result(string query) => All(zorba.compileQuery(query).iterator()).Single();

  static string Ser(Item item, params string[] options) {
    var o = new Opts();
    // Options are read two at a time, as an option name followed by its value.
    for (int i = 0; i < options.Length; i += 2) o.setSerializerOption(options[i], options[i + 1]);
    return item.serialize(o);
  }

  [Fact]
  public void ItemsAreInspected() {
    var n = Result("2 * 21");
    Assert.True(n.isAtomic() && !n.isNode() && !n.isNull());
    Assert.Equal(42.0, n.getDoubleValue());
    // The type's local name, prefix and namespace URI are read separately from the type item.
    Assert.Equal(("double", "xs", "http://www.w3.org/2001/XMLSchema"),
                 (n.getType().getLocalName(), n.getType().getPrefix(), n.getType().getNamespace()));
    // The document's only child is the a element, whose children are p:b and the text t.
    var a = All(Doc("<a xmlns:p='u' x='1'><p:b/>t</a>").getChildren()).Single();
    // Kind 1 is an element, and a parsed element carries the type untyped.
    Assert.Equal((1, "untyped"), (a.getNodeKind(), a.getType().getLocalName()));
    var x = All(a.getAttributes()).Single();
    // Kind 2 is an attribute.
    Assert.Equal((2, "x", "1"), (x.getNodeKind(), x.getLocalName(), x.getStringValue()));
    var b = All(a.getChildren())[0];
    var name = new Item();
    // getNodeName writes the QName into the given item and returns true.
    Assert.True(b.getNodeName(name));
    Assert.Equal(("u", "p", "b"), (name.getNamespace(), name.getPrefix(), name.getLocalName()));
    Assert.Equal("a", b.getParent().getLocalName());
    // Atomizing a yields one untypedAtomic value "t", since the empty p:b adds no text.
    var value = All(a.getAtomizationValue()).Single();
    Assert.Equal(("t", "untypedAtomic"), (value.getStringValue(), value.getType().getLocalName()));
    Assert.Equal(7, F.createInt(7).getIntValue());
    Assert.True(F.createBoolean(true).getBooleanValue());
  }

  [Fact]
  public void ValuesOfTheWrongKindOrRangeAreErrors() {
    // Asking for a value or node property that the item's kind lacks fails with XPTY0004.
    Assert.Equal("XPTY0004", Code(() => F.createString("1").getIntValue()));
    Assert.Equal("XPTY0004", Code(() => Result("1").getLongValue()));
    Assert.Equal("XPTY0004", Code(() => Result("1").getBooleanValue()));
    Assert.Equal("XPTY0004", Code(() => F.createString("a").getDoubleValue()));
    Assert.Equal("XPTY0004", Code(() => Result("1").getNodeKind()));
    Assert.Equal("XPTY0004", Code(() => F.createString("a").getLocalName()));
    // 2^40 fits a long but not an int, so reading it as an int fails with FOCA0003 while reading
    // it as a long succeeds.
    Assert.Equal("FOCA0003", Code(() => F.createLong(1L << 40).getIntValue()));
    Assert.Equal(1L << 40, F.createLong(1L << 40).getLongValue());
    // -1 has no unsigned value, while 4000000000 fits an unsigned int.
    Assert.Equal("FOCA0003", Code(() => F.createInt(-1).getUnsignedIntValue()));
    Assert.Equal(4000000000u, F.createUnsignedInt(4000000000u).getUnsignedIntValue());
    // isNaN and isPosOrNegInf tell NaN apart from infinity.
    Assert.True(Result("0 div 0").isNaN() && !Result("0 div 0").isPosOrNegInf());
    Assert.True(Result("-1 div 0").isPosOrNegInf() && !Result("1").isNaN());
  }

  [Fact]
  public void NullItemsAreNullAndCopiesKeepTheirValue() {
    var item = Result("1");
    // The copy keeps its value after the original is closed.
    var copy = new Item(item);
    item.close();
    // A closed item, a default Item and createEmptyItem all count as null.
    Assert.True(item.isNull() && new Item().isNull() && Item.createEmptyItem().isNull());
    Assert.False(copy.isNull());
    // Reading, serializing or taking the effective boolean value of a null item fails with
    // API0001, including through a copy made from the closed item.
    Assert.Equal("API0001", Code(() => item.getStringValue()));
    Assert.Equal("API0001", Code(() => new Item().serialize()));
    Assert.Equal("API0001", Code(() => new Item(item).getEBV()));
  }

  [Fact]
  public void EffectiveBooleanValueFollowsEachKind() {
    bool Ebv(Item i) => i.getEBV().getBooleanValue();
    // The value is true for a node, a nonempty string and a nonzero number, and false for an empty
    // string, zero, NaN, false and JSON null.
    Assert.True(Ebv(Doc("<a/>")) && Ebv(F.createString("a")) && Ebv(Result("0.5")));
    Assert.False(Ebv(F.createString("")) || Ebv(Result("0")) || Ebv(Result("0 div 0")));
    Assert.False(Ebv(F.createBoolean(false)) || Ebv(F.createJSONNull()));
    // A date has no effective boolean value and fails with FORG0006.
    Assert.Equal("FORG0006", Code(() => F.createDate("2020-01-02").getEBV()));
  }

  [Fact]
  public void NodeKindsAndParents() {
    var doc = Doc("<!--c--><?p d?><a>t<![CDATA[x]]></a>");
    var top = All(doc.getChildren());
    // The document's children come in source order: comment (8), processing instruction (7) and
    // element (1).
    Assert.Equal(new[] { 8, 7, 1 }, top.Select(i => i.getNodeKind()));
    // The text t and the CDATA x merge into one text child "tx".
    Assert.Equal("tx", All(top[2].getChildren()).Single().getStringValue());
    // Last takes the final document child, the r element.
    var entity = All(Doc("<!DOCTYPE r [<!ENTITY e \"ENT\">]><r>a&e;b<![CDATA[c]]>d</r>").getChildren()).Last();
    // The entity is expanded and the CDATA merged, leaving a single text node.
    Assert.Equal("aENTbcd", All(entity.getChildren()).Single().getStringValue());
    Assert.Equal(9, top[0].getParent().getNodeKind());
    Assert.True(doc.getParent().isNull());
    Assert.True(F.createCommentNode(null, "c").getParent().isNull());
    // A processing instruction atomizes to xs:string, not untypedAtomic as element text does.
    Assert.Equal("string", All(top[1].getAtomizationValue()).Single().getType().getLocalName());
  }

  [Fact]
  public void ResultsAndItemsAreSerialized() {
    var o = new Opts();
    o.setOmitXMLDeclaration(Opts.OmitXMLDeclaration.ZORBA_API_OMIT_XML_DECLARATION_YES);
    // execute with options returns the serialized result text.
    Assert.Equal("3", zorba.compileQuery("1 + 2").execute(o));
    var a = Doc("<a><b/></a>");
    // With default options the text starts with an XML declaration and a newline.
    Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<a><b/></a>", a.serialize());
    // Indent adds newlines and two-space indentation, standalone adds standalone="yes", and the
    // declaration is switched back on so that it appears.
    o.setIndent(Opts.Indent.ZORBA_API_INDENT_YES);
    o.setStandalone(Opts.Standalone.ZORBA_API_STANDALONE_YES);
    o.setOmitXMLDeclaration(Opts.OmitXMLDeclaration.ZORBA_API_OMIT_XML_DECLARATION_NO);
    // TrimEnd drops any trailing newline the indented output may end with.
    Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n<a>\n  <b/>\n</a>",
                 a.serialize(o).TrimEnd());
  }

  [Fact]
  public void SerializationMethodsAndOptionsByName() {
    var a = Doc("<a x='1' xmlns:p='u'><p:b>t</p:b> <br/></a>");
    var root = All(a.getChildren())[0];
    var b = All(root.getChildren())[0];
    // Serializing b alone repeats the p namespace declaration it inherits from a.
    Assert.Equal("<p:b xmlns:p=\"u\">t</p:b>", Ser(b, "omit-xml-declaration", "yes"));
    // The text method writes only the string value: t plus the space between b and br.
    Assert.Equal("t ", Ser(a, "method", "text"));
    // byte-order-mark yes puts U+FEFF in front.
    Assert.Equal("\uFEFFt ", Ser(a, "method", "text", "byte-order-mark", "yes"));
    // HTML output leaves br without a closing slash, and include-content-type no keeps a
    // content-type meta element out.
    Assert.Equal("<a xmlns:p=\"u\" x=\"1\"><p:b>t</p:b> <br></a>",
                 Ser(a, "method", "html", "include-content-type", "no"));
    // The t prefix is used only inside an attribute value, yet serializing v alone still declares
    // it.
    var scoped = All(All(Doc("<r xmlns:t='urn:t'><v type='t:int'/></r>").getChildren())[0].getChildren())[0];
    Assert.Equal("<v xmlns:t=\"urn:t\" type=\"t:int\"/>", Ser(scoped, "omit-xml-declaration", "yes"));
    // An attribute serialized on its own gives name="value".
    Assert.Equal("x=\"1\"", Ser(All(root.getAttributes())[0], "omit-xml-declaration", "yes"));
    // An unknown option name or a value other than yes or no fails with SEPM0016.
    Assert.Equal("SEPM0016", Code(() => Ser(a, "indentation", "yes")));
    Assert.Equal("SEPM0016", Code(() => Ser(a, "indent", "maybe")));
    var v = new StringVector();
    v.Add("a\"");
    v.Add("b");
    // A quote inside a string is escaped with a backslash.
    Assert.Equal("[\"a\\\"\",\"b\"]", F.createJSONArray(v).serialize());
  }

  [Fact]
  public void PairsAndVectorsHoldTheirValues() {
    var p = new StringPair("p", "u");
    // The copy is independent, so changing p.second afterwards leaves copy.second as "u".
    var copy = new StringPair(p);
    p.second = "v";
    Assert.Equal(("p", "v", "u"), (p.first, p.second, copy.second));
    // The default namespace appears with an empty prefix; the order of bindings is not relied on,
    // so they are sorted by prefix.
    var bindings = All(Doc("<a xmlns='d' xmlns:q='w'/>").getChildren())[0].getNamespaceBindings();
    var pairs = Enumerable.Range(0, bindings.Count)
                          .Select(i => (bindings[i].first, bindings[i].second));
    Assert.Equal(new[] { ("", "d"), ("q", "w") }, pairs.OrderBy(x => x.Item1));
    var ip = new ItemPair(F.createString("a"), F.createString("b"));
    // After the assignment both members hold "b", and the copied pair keeps it.
    ip.first = ip.second;
    Assert.Equal("bb", ip.first.getStringValue() + new ItemPair(ip).second.getStringValue());
    var items = new ItemVector();
    items.Add(F.createInt(1));
    Assert.Equal("[1]", F.createJSONArray(items).serialize());
  }
}
}
