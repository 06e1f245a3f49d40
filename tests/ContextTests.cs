/*
 * Tests static contexts made by the engine: their defaults and setters, prologs, namespaces,
 * functions, types and error codes. Each test builds a fresh context, changes it, and checks the
 * result by reading it back or by compiling and running a query with it.
 */
using System;
using Xunit;
using K = org.bramerel.api.IdentTypes.Kind;
using Q = org.bramerel.api.IdentTypes.Quantifier;

namespace org.bramerel.api.Tests {

public class ContextTests {
  const string FN = "http://www.w3.org/2005/xpath-functions", XS = "http://www.w3.org/2001/XMLSchema";
  readonly Zorba zorba = Zorba.getInstance(InMemoryStore.getInstance());

  /// <summary>
  /// Fails the test unless the call throws, then keeps the text before the first colon; a message
  /// "XPST0081: ..." gives "XPST0081", and a message with no colon is returned whole.
  /// </summary>
  static string Code(Action call) => Assert.ThrowsAny<Exception>(call).Message.Split(':')[0];

  [Fact]
  public void StaticContextIsConfigured() {
    var sctx = zorba.createStaticContext();
    Assert.Equal(ZorbaConstants.BoundarySpaceMode.STRIP_SPACE, sctx.getBoundarySpacePolicy());
    Assert.Equal(FN, sctx.getDefaultFunctionNamespace());
    Assert.True(sctx.setOrderingMode(ZorbaConstants.OrderingMode.UNORDERED));
    Assert.Equal(ZorbaConstants.OrderingMode.UNORDERED, sctx.getOrderingMode());
    Assert.True(sctx.setBaseURI("http://example.org/"));
    Assert.Equal("http://example.org/", sctx.getBaseURI());
    sctx.loadProlog("declare namespace p = \"urn:p\"; declare option p:o \"v\";", new CompilerHints());
    Assert.True(sctx.getOption(zorba.getItemFactory().createQName("urn:p", "o"), null));
    sctx.declareOption(zorba.getItemFactory().createQName("urn:p", "n"), "w");
    Assert.True(sctx.getOption(zorba.getItemFactory().createQName("urn:p", "n"), null));
    Assert.False(sctx.getOption(zorba.getItemFactory().createQName("urn:p", "none"), null));
    sctx.loadProlog("declare variable $p:x external;", null);
    var vars = new Iterator();
    sctx.getExternalVariables(vars);
    var item = new Item();
    vars.open();
    Assert.True(vars.next(item));
    Assert.Equal("p:x", item.getStringValue());
    var query = zorba.compileQuery("string-length($p:x)", sctx);
    query.getDynamicContext().setVariable("p:x", zorba.getItemFactory().createString("abc"));
    // string-length("abc") is 3; execute returns text, so only its end is compared.
    Assert.EndsWith("3", query.execute());
    Assert.Equal("urn:p", query.getStaticContext().getNamespaceURIByPrefix("p"));
    new ZorbaConstants().Dispose();
  }

  [Fact]
  public void StaticTypesAreMadeAndRead() {
    var sctx = zorba.createStaticContext();
    var type = SequenceType.createAtomicOrUnionType(sctx, XS, "integer", Q.QUANT_STAR);
    Assert.Equal(K.ATOMIC_OR_UNION_TYPE, type.getKind());
    Assert.Equal(Q.QUANT_STAR, new SequenceType(type).getQuantifier());
    Assert.Equal("integer", type.getTypeLocalName());
    // Before any setter runs, the context item static type has the optional quantifier, ?.
    Assert.Equal(Q.QUANT_QUESTION, sctx.getContextItemStaticType().getQuantifier());
    sctx.setContextItemStaticType(SequenceType.createAnyNodeType());
    Assert.Equal(K.ANY_NODE_TYPE, sctx.getContextItemStaticType().getKind());
    var id = TypeIdentifier.createElementType("urn:e", false, "a", false, TypeIdentifier.createNamedType(XS, "string"));
    Assert.Equal("a", id.getLocalName());
    Assert.Equal("string", id.getContentType().getLocalName());
    var copy = new TypeIdentifier(id);
    // The copy shares the native identifier rather than duplicating it: after one copy its
    // reference count is 2, counting id and copy.
    Assert.Equal(2, id.getRefCount());
    var doc = zorba.getXmlDataManager().parseXMLtoItem("<a/>");
    zorba.getXmlDataManager().getDocumentManager().put("urn:ctx-doc", doc);
    Assert.Equal(K.DOCUMENT_TYPE, sctx.getDocumentType("urn:ctx-doc").getKind());
    // Unknown document and collection URIs give an INVALID_TYPE type instead of an error.
    Assert.Equal(K.INVALID_TYPE, sctx.getDocumentType("urn:none").getKind());
    Assert.Equal(K.INVALID_TYPE, sctx.getCollectionType("urn:none").getKind());
  }

  [Fact]
  public void ChildContextKeepsItsChangesToItself() {
    var parent = zorba.createStaticContext();
    parent.addNamespace("a", "urn:a");
    var child = parent.createChildContext();
    Assert.Equal("urn:a", child.getNamespaceURIByPrefix("a"));
    child.addNamespace("b", "urn:b");
    child.setConstructionMode(ZorbaConstants.ConstructionMode.STRIP_CONSTRUCTION);
    // The parent never sees the child's binding of b; looking b up there raises XPST0081 instead
    // of returning null.
    Assert.Equal("XPST0081", Code(() => parent.getNamespaceURIByPrefix("b")));
    Assert.Equal(ZorbaConstants.ConstructionMode.PRESERVE_CONSTRUCTION, parent.getConstructionMode());
  }

  [Fact]
  public void AddedNamespaceWorksInQueriesAndBadOnesAreRefused() {
    var sctx = zorba.createStaticContext();
    Assert.True(sctx.addNamespace("p", "urn:p"));
    var query = zorba.compileQuery("count(p:r/p:x)", sctx);
    query.getDynamicContext().setContextItem(
        zorba.getXmlDataManager().parseXMLtoItem("<r xmlns='urn:p'><x/><x/></r>"));
    Assert.EndsWith("2", query.execute());
    // Bad bindings return false rather than throw: the reserved prefix xml, a prefix starting with
    // a digit, and an empty URI.
    Assert.False(sctx.addNamespace("xml", "urn:x"));
    Assert.False(sctx.addNamespace("1p", "urn:x"));
    Assert.False(sctx.addNamespace("q", ""));
    var bindings = sctx.getNamespaceBindings();
    int xs = 0;
    // Counts the bindings of prefix xs; exactly one means xs is listed once and not repeated.
    for (int i = 0; i < bindings.Count; i++) if (bindings[i].first == "xs") xs++;
    Assert.Equal(1, xs);
  }

  [Fact]
  public void DisabledFunctionIsRefused() {
    var sctx = zorba.createStaticContext();
    Assert.True(sctx.containsFunction(FN, "count", 1));
    Assert.False(sctx.containsFunction(FN, "no-such", 1));
    sctx.disableFunction(zorba.getItemFactory().createQName(FN, "count"), 1);
    Assert.False(sctx.containsFunction(FN, "count", 1));
    // With count of arity 1 disabled, count(/) is refused with XPST0017; the lambda covers both
    // compile and execute, so the test passes whichever of them raises it.
    Assert.Equal("XPST0017", Code(() => zorba.compileQuery("count(/)", sctx).execute()));
    Assert.Equal("XPTY0004", Code(() => sctx.disableFunction(zorba.getItemFactory().createString("count"), 1)));
  }

  [Fact]
  public void BadProlog_CollationAndDestroyedContextAreErrors() {
    var sctx = zorba.createStaticContext();
    // A function declaration with no body is a syntax error, XPST0003.
    Assert.Equal("XPST0003", Code(() => sctx.loadProlog("declare function f();", null)));
    // loadProlog accepts a prolog only; a trailing body such as 1 is also XPST0003, and p stays
    // unbound afterwards, as the next line checks.
    Assert.Equal("XPST0003", Code(() => sctx.loadProlog("declare namespace p = \"urn:p\"; 1", null)));
    Assert.Equal("XPST0081", Code(() => sctx.getNamespaceURIByPrefix("p")));
    Assert.Equal("FOCH0002", Code(() => sctx.addColation("urn:collation")));
    Assert.Equal("FOCH0002", Code(() => sctx.setDefaultCollation("urn:collation")));
    sctx.destroy();
    Assert.Equal("API0001", Code(() => sctx.getBaseURI()));
  }

  [Fact]
  public void WildcardSchemaTestAndUnknownTypeRules() {
    var sctx = zorba.createStaticContext();
    // All-null names give a wildcard element type whose quantifier defaults to QUANT_ONE.
    var any = SequenceType.createElementType(sctx, null, null, null, null, false);
    var named = SequenceType.createAttributeType(sctx, "", "id", XS, "ID");
    var schema = SequenceType.createSchemaElementType(sctx, "urn:s", "e");
    Assert.True(any.isWildcard());
    Assert.Equal(Q.QUANT_ONE, any.getQuantifier());
    Assert.False(named.isWildcard());
    Assert.Equal("ID", named.getContentTypeLocalName());
    Assert.True(schema.isSchemaTest());
    Assert.False(schema.isWildcard() || any.isSchemaTest());
    // An unknown local name in the XML Schema namespace, or a known one in another namespace,
    // gives INVALID_TYPE rather than an exception.
    Assert.Equal(K.INVALID_TYPE, SequenceType.createAtomicOrUnionType(sctx, XS, "nope").getKind());
    Assert.Equal(K.INVALID_TYPE, SequenceType.createAtomicOrUnionType(sctx, "urn:t", "string").getKind());
  }
}

}
