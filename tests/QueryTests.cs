/*
 * Tests the engine life cycle, compiling and running queries, external variables, error reporting
 * and plan output. Queries are compiled from strings and given a context item or variables through
 * their dynamic context. They are then executed to a string or walked with an iterator. Errors
 * either throw, with Code keeping the message text before the first colon as the code, or go to a
 * DiagnosticHandler passed at compile time, which Collector uses to record each error instead.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace org.bramerel.api.Tests {

public class QueryTests {
  readonly Zorba zorba = Zorba.getInstance(InMemoryStore.getInstance());

  static string Code(Action call) => Assert.ThrowsAny<Exception>(call).Message.Split(':')[0];

  static List<string> Values(Iterator it) {
    var values = new List<string>();
    // One Item is reused because only its string value is kept at each step.
    var item = new Item();
    it.open();
    while (it.next(item)) values.Add(item.getStringValue());
    it.close();
    return values;
  }

  Item Doc(string xml) => zorba.getXmlDataManager().parseXMLtoItem(xml);

  class Collector : DiagnosticHandler {
    public readonly List<ZorbaException> Errors = new List<ZorbaException>();
    public override void error(ZorbaException exception) { Errors.Add(exception); }
  }

  [Fact]
  public void EngineStartsReportsItsVersionAndShutsDown() {
    var store = InMemoryStore.getInstance();
    var engine = Zorba.getInstance(store);
    string version = engine.getVersion();
    // The version string is the major, minor and patch numbers joined by dots.
    Assert.Equal($"{engine.getMajorVersion()}.{engine.getMinorVersion()}.{engine.getPatchVersion()}", version);
    // A copy of the engine handle reports the same version.
    Assert.Equal(version, new Zorba(engine).getVersion());
    Assert.False(engine.isXQueryXSupported());
    var same = new InMemoryStore(store.getStore()).opEquals(new InMemoryStore(store));
    Assert.Equal(version, Zorba.getInstance(same).getVersion());
    // Disposing a handle from getInstance leaves the engine usable for a later getInstance.
    Zorba.getInstance(store).Dispose();
    Assert.Equal(version, Zorba.getInstance(store).getVersion());
    // After shutdown this handle fails with API0001, and once the store is shut down getInstance
    // fails as well.
    engine.shutdown();
    Assert.Equal("API0001", Code(() => engine.getVersion()));
    InMemoryStore.shutdown(store);
    Assert.Equal("API0001", Code(() => Zorba.getInstance(store)));
  }

  [Fact]
  public void QueriesCompileAndExecuteToStrings() {
    // The result text starts with an XML declaration, so only its end is compared.
    Assert.EndsWith("42", zorba.compileQuery("2 * 21").execute());
    var query = zorba.compileQuery("count(/a/b)", zorba.createStaticContext());
    // The document becomes the context item that /a/b navigates.
    query.getDynamicContext().setContextItem(Doc("<a><b/><b/></a>"));
    Assert.EndsWith("\n2", query.execute());
    // createQuery gives an uncompiled query that compile fills in later; a copy of it executes as
    // well.
    var later = zorba.createQuery();
    later.compile("concat(\"a\", \"b\")");
    Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\nab", new XQuery(later).execute());
    var atomic = zorba.compileQuery("1 + 1");
    // A context item the query never uses is accepted.
    atomic.getDynamicContext().setContextItem(zorba.getItemFactory().createString("ctx"));
    Assert.EndsWith("2", atomic.execute());
  }

  [Fact]
  public void QueriesNotCompiledOrDestroyedAreErrors() {
    // A query that was never compiled fails with API0002.
    Assert.Equal("API0002", Code(() => new XQuery().execute()));
    var query = zorba.compileQuery("1");
    var copy = new XQuery(query);
    // destroy makes this handle fail with API0001 but leaves the copy made earlier usable.
    query.destroy();
    Assert.Equal("API0001", Code(() => query.execute()));
    Assert.EndsWith("1", copy.execute());
  }

  [Fact]
  public void IteratorGivesTheResultItemsInOrder() {
    var query = zorba.compileQuery("/a/b");
    query.getDynamicContext().setContextItem(Doc("<a><b>1</b><c/><b>2</b></a>"));
    Assert.Equal(new[] { "1", "2" }, Values(query.iterator()));
    // A second iterator runs the query again from the start.
    Assert.Equal(new[] { "1", "2" }, Values(query.iterator()));
    // Calling next without open fails with API0002.
    Assert.Equal("API0002", Code(() => query.iterator().next(new Item())));
  }

  [Fact]
  public void ErrorsThrowWithTheirCode() {
    Assert.Equal("XPST0003", Code(() => zorba.compileQuery("1 +")));
    Assert.Equal("XPST0017", Code(() => zorba.compileQuery("nosuch(1)").execute()));
    // This function declaration is rejected as a syntax error.
    Assert.Equal("XPST0003", Code(() => zorba.compileQuery("declare function f() { 1 }; f()")));
  }

  [Fact]
  public void PrologWordsWithoutTheirSecondWordStartTheBody() {
    // module and declare are read as name steps when the word that would start a prolog
    // declaration does not follow.
    var query = zorba.compileQuery("module/name");
    query.getDynamicContext().setContextItem(Doc("<module><name>m</name></module>"));
    Assert.EndsWith("<name>m</name>", query.execute());
    Assert.EndsWith("0", zorba.compileQuery("count(declare)").execute());
  }

  class Thrower : DiagnosticHandler {
    public override void error(ZorbaException exception) { throw new InvalidOperationException("mine"); }
  }
  class Passer : DiagnosticHandler {
    public override void error(ZorbaException exception) { base.error(exception); }
  }

  [Fact]
  public void WhatAHandlerThrowsIsThrownByTheCall() {
    // An exception thrown by the handler comes out of compileQuery unchanged, while calling the
    // base error raises the engine's own error.
    Assert.Equal("mine", Assert.Throws<InvalidOperationException>(() => zorba.compileQuery("1 +", new Thrower())).Message);
    Assert.Equal("XPST0003", Code(() => zorba.compileQuery("1 +", new Passer())));
    Assert.Equal("XPST0017", Code(() => zorba.compileQuery("nosuch()", new Passer()).execute()));
  }

  [Fact]
  public void HandlerReceivesErrorsInsteadOfThrowing() {
    var handler = new Collector();
    // With a collecting handler the syntax error is recorded instead of thrown, and it lies after
    // the newline, so getLineBegin is 2.
    var query = zorba.compileQuery("declare namespace p = \"urn:p\";\n  1 +", handler);
    var error = Assert.IsType<XQueryException>(Assert.Single(handler.Errors));
    Assert.Equal("XPST0003", ZorbaException.getErrorCodeAsString(error.getErrorCode()));
    Assert.Equal(2u, error.getLineBegin());
    Assert.Equal("engine.cpp", error.getFileName());
    Assert.True(error.getFileLineNumber() > 0 && error.getColumnBegin() > 2);
    // Executing the failed query returns null and reports one more error to the handler.
    Assert.Null(query.execute());
    Assert.Equal(2, handler.Errors.Count);

    // The overload with compiler hints also takes the handler; the unknown function becomes the
    // third entry, with a description.
    var running = zorba.compileQuery("nosuch()", new CompilerHints(), handler);
    Assert.Null(running.execute());
    Assert.Equal("XPST0017", ZorbaException.getErrorCodeAsString(handler.Errors[2].getErrorCode()));
    Assert.NotEmpty(handler.Errors[2].getDescription());

    // The two queries differ only in a three-character string, one made of non-ASCII characters,
    // so equal columns show that columns count characters, not UTF-8 bytes.
    zorba.compileQuery("\"日本語\" = \"x\" and (", handler);
    zorba.compileQuery("\"abc\" = \"x\" and (", handler);
    Assert.Equal(((XQueryException)handler.Errors[4]).getColumnBegin(), ((XQueryException)handler.Errors[3]).getColumnBegin());
  }

  [Fact]
  public void ExternalVariablesAreListedAndBound() {
    var query = zorba.compileQuery("declare variable $x external; declare variable $y external; $x * $y");
    // getExternalVariables fills the given iterator with the names in declaration order.
    var names = new Iterator();
    query.getExternalVariables(names);
    Assert.Equal(new[] { "x", "y" }, Values(names));
    var context = query.getDynamicContext();
    context.setVariable("x", zorba.getItemFactory().createInteger(6));
    // Running with y unbound fails with XPDY0002.
    Assert.Equal("XPDY0002", Code(() => query.execute()));
    context.setVariable("y", zorba.getItemFactory().createInteger(7));
    Assert.EndsWith("42", query.execute());
    // An optional typed external variable accepts an integer item.
    var typed = zorba.compileQuery("declare variable $n as xs:integer? external; $n + 1");
    typed.getDynamicContext().setVariable("n", zorba.getItemFactory().createInteger(1));
    Assert.EndsWith("2", typed.execute());
  }

  [Fact]
  public void PlansDescribeTheCompiledExpression() {
    var sum = zorba.compileQuery("1 + 2");
    var path = zorba.compileQuery("/a/b[1]");
    // The counts below fix how many times the marker text, DOT edges and the name count appear in
    // each plan.
    Assert.StartsWith("<plan><op", sum.printPlanAsXML());
    Assert.NotEqual(sum.printPlanAsXML(), path.printPlanAsXML());
    Assert.StartsWith("digraph plan {", path.printPlanAsDOT());
    Assert.Contains("->", path.printPlanAsDOT());
    Assert.Equal(2, sum.printPlanAsXML().Split("Object is a number").Length - 1);
    Assert.Equal(3, sum.printPlanAsDOT().Split("->").Length - 1);
    Assert.Equal(1, zorba.compileQuery("count($v) > 2").printPlanAsXML().Split("count").Length - 1);
  }
}

}
