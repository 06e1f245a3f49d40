// Runs the query given as the first argument, over the XML file given as the second one (the
// context item) if there is one, and prints each result item's string value on its own line.
using System;
using System.IO;
using org.bramerel.api;

var store = InMemoryStore.getInstance();
var zorba = Zorba.getInstance(store);
try {
  var query = zorba.compileQuery(args[0]);
  if (args.Length > 1)
    query.getDynamicContext().setContextItem(zorba.getXmlDataManager().parseXMLtoItem(File.ReadAllText(args[1])));
  var results = query.iterator();
  var item = new Item();
  results.open();
  while (results.next(item)) Console.WriteLine(item.getStringValue());
  results.close();
} catch (Exception e) {
  Console.Error.WriteLine(e.Message);
  return 1;
} finally {
  zorba.shutdown();
  InMemoryStore.shutdown(store);
}
return 0;
