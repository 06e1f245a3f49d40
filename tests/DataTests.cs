/*
 * Tests documents, collections, indexes and diagnostic handlers against the engine in the field.
 * Results are read either from the end of a query's text or by draining an Iterator with Values.
 * Expected failures are compared by the error code at the start of the exception message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace org.bramerel.api.Tests {

public class DataTests {
  readonly Zorba zorba = Zorba.getInstance(InMemoryStore.getInstance());
  /// <summary>
  /// Data and Factory fetch a new wrapper from the engine on each access; Name makes a QName in
  /// urn:p, so Name("c") is p:c in the prologs below.
  /// </summary>
  XmlDataManager Data => zorba.getXmlDataManager();
  ItemFactory Factory => zorba.getItemFactory();
  Item Name(string local) => Factory.createQName("urn:p", local);

  static string Code(Action call) => Assert.ThrowsAny<Exception>(call).Message.Split(':')[0];

  static List<string> Values(Iterator it) {
    var values = new List<string>();
    var item = new Item();
    // Opens the iterator, then reuses one Item, appending its string value after each successful
    // next until next returns false.
    for (it.open(); it.next(item);) values.Add(item.getStringValue());
    return values;
  }

  class Collector : DiagnosticHandler {
    public readonly List<string> Codes = new List<string>();
    /// <summary>
    /// Overriding error is what makes the base constructor connect the native callback; each
    /// reported error is recorded as its code string instead of being thrown.
    /// </summary>
    public override void error(ZorbaException e) => Codes.Add(ZorbaException.getErrorCodeAsString(e.getErrorCode()));
  }

  [Fact]
  public void PutDocumentIsReadByDoc() {
    var data = new XmlDataManager(Data);
    Assert.Equal(new[] { "y" }, Values(data.parseXML("<r>y</r>")));
    data.getDocumentManager().put("urn:d:put", data.parseXMLtoItem("<a><b>x</b></a>"));
    Assert.EndsWith("x", zorba.compileQuery("string(doc('urn:d:put')/a/b)").execute());
  }

  [Fact]
  public void DeclaredCollectionIsCreatedAndRead() {
    var query = zorba.compileQuery("declare namespace p = \"urn:p\"; declare collection p:made as node()*; 1");
    var manager = query.getStaticCollectionManager();
    // The collection must be declared in the query's prolog before its manager can create it; its
    // one node has the string value v.
    manager.createCollection(Name("made"), new ItemSequence(Data.parseXMLtoItem("<n>v</n>")));
    Assert.Equal(new[] { "v" }, Values(manager.getCollection(Name("made")).contents()));
  }

  [Fact]
  public void BadDocumentsAreErrors() {
    Assert.Matches("^FODC0006.*line 2", Assert.ThrowsAny<Exception>(() => Data.parseXMLtoItem("<a>\n<b></a>")).Message);
    Assert.Equal("FODC0006", Code(() => Data.parseXML("")));
    var documents = Data.getDocumentManager();
    Assert.Equal("XPTY0004", Code(() => documents.put("urn:d:atomic", Factory.createString("s"))));
    documents.put("urn:d:twice", Data.parseXMLtoItem("<a/>"));
    Assert.Equal("API0004", Code(() => documents.put("urn:d:twice", Data.parseXMLtoItem("<b/>"))));
    Assert.Equal("FODC0002", Code(() => zorba.compileQuery("doc('urn:d:none')").execute()));
  }

  [Fact]
  public void DocFindsPutDocumentsThenFilesByBaseUriAndUriPath() {
    var dir = Directory.CreateTempSubdirectory().FullName;
    File.WriteAllText(Path.Combine(dir, "f.xml"), "<a>file</a>");
    File.WriteAllText(Path.Combine(dir, "shadowed.xml"), "<a>file</a>");
    Data.getDocumentManager().put("shadowed.xml", Data.parseXMLtoItem("<a>put</a>"));
    var byBase = zorba.createStaticContext();
    byBase.setBaseURI("file://" + dir + "/");
    Assert.EndsWith("file", zorba.compileQuery("string(doc('f.xml'))", byBase).execute());
    // A put document is found before a file of the same name: shadowed.xml exists on disk
    // containing "file", yet doc returns "put".
    Assert.EndsWith("put", zorba.compileQuery("string(doc('shadowed.xml'))", byBase).execute());
    // Both doc calls return the same node, so the union has one member; matching "\n1" rather than
    // "1" also rules out a longer number such as 11 at the end.
    Assert.EndsWith("\n1", zorba.compileQuery("count(doc('f.xml')/a | doc('f.xml')/a)", byBase).execute());
    var byPath = zorba.createStaticContext();
    var path = new StringVector();
    // The first directory on the URI path does not exist, so f.xml is found in the second.
    foreach (var d in new[] { "/none", dir }) path.Add(d);
    byPath.setURIPath(path);
    Assert.EndsWith("file", zorba.compileQuery("string(doc('f.xml'))", byPath).execute());
    Assert.Equal("FODC0002", Code(() => zorba.compileQuery("doc('f.xml')").execute()));
    Directory.Delete(dir, true);
  }

  [Fact]
  public void CollectionsAndIndexesMustBeDeclaredAndAvailable() {
    Assert.Equal("API0002", Code(() => zorba.createQuery().getStaticCollectionManager()));
    var context = zorba.createStaticContext();
    context.loadProlog("declare namespace p = \"urn:p\"; declare collection p:c; declare index p:i on p:c;", new CompilerHints());
    var manager = context.getStaticCollectionManager();
    Assert.True(manager.isDeclaredIndex(Name("i")));
    Assert.False(manager.isDeclaredCollection(Name("i")));
    Assert.Equal(new[] { "p:c" }, Values(manager.declaredCollections().getIterator()));
    // Here API0005 marks a name not declared as a collection (i is an index) or a declared
    // collection not yet created; API0004 marks one created twice.
    Assert.Equal("API0005", Code(() => manager.createCollection(Name("i"))));
    Assert.Equal("API0005", Code(() => manager.getCollection(Name("c"))));
    Assert.Equal("XPTY0004", Code(() => manager.createCollection(Name("c"), new ItemSequence(Name("c")))));
    manager.createCollection(Name("c"));
    Assert.Equal("API0004", Code(() => manager.createCollection(Name("c"))));
    Assert.Equal(new[] { "p:c" }, Values(manager.availableCollections().getIterator()));
    manager.deleteCollection(Name("c"));
    Assert.Equal("API0005", Code(() => manager.deleteCollection(Name("c"))));
    Assert.Equal("API0005", Code(() => manager.createIndex(Name("c"))));
    manager.createIndex(Name("i"));
    Assert.Equal("API0004", Code(() => manager.createIndex(Name("i"))));
    Assert.Equal(new[] { "p:i" }, Values(manager.availableIndexes().getIterator()));
    manager.deleteIndex(Name("i"));
    Assert.False(manager.isAvailableIndex(Name("i")));
    Assert.Equal("API0005", Code(() => manager.deleteIndex(Name("i"))));
  }

  [Fact]
  public void CollectionManagersShareTheEngineStore() {
    var byName = Data.getCollectionManager();
    // Null contents make an empty collection, which another static context's manager then reports
    // as available.
    byName.createCollection(Name("shared"), null);
    Assert.Empty(Values(byName.getCollection(Name("shared")).contents()));
    Assert.True(zorba.createStaticContext().getStaticCollectionManager().isAvailableCollection(Name("shared")));
    var byUri = Data.getW3CCollectionManager();
    var uri = Factory.createAnyURI("urn:w3c");
    byUri.createCollection(uri, new ItemSequence(Data.parseXMLtoItem("<n>w</n>")));
    Assert.Equal(new[] { "w" }, Values(byUri.getCollection(uri).contents()));
    Assert.Equal("XPTY0004", Code(() => byUri.getCollection(Name("shared"))));
  }

  [Fact]
  public void HandlerReceivesManagerErrorsInsteadOfThrowing() {
    var manager = zorba.compileQuery("1").getStaticCollectionManager();
    var handler = new Collector();
    manager.registerDiagnosticHandler(handler);
    // Creating the undeclared collection h would raise API0005; with the handler registered, the
    // call returns and the code goes to the handler.
    manager.createCollection(Name("h"));
    Assert.Equal(new[] { "API0005" }, handler.Codes);
    // Keeps the handler, whose delegate the native side was given, reachable until the end of the
    // method.
    GC.KeepAlive(handler);
  }
}

}
