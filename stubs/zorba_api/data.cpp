// Part of the stand-in for the native engine library (see zorba_api.h and README.md).
// Documents and collections: the data managers, doc() loading, collections and indexes.
#include "zorba_api.h"

#include <filesystem>
#include <fstream>
#include <libxml/uri.h>
#include <sstream>

// ---- documents ------------------------------------------------------------------------------
// The local file a URI names (no scheme, or file:), else "".
static std::string filePath(const std::string& uri) {
  xmlURIPtr u = xmlParseURI(uri.c_str());
  std::string path;
  if (u && (!u->scheme || !strcmp(u->scheme, "file")) && u->path) path = u->path;
  xmlFreeURI(u);
  return path;
}

std::shared_ptr<Doc> loadDocument(const SctxData& c, const std::string& uri) {
  Engine& e = engineOf(c.engine);
  std::string resolved = uri;
  if (!c.baseURI.empty()) {
    xmlChar* r = xmlBuildURI(BAD_CAST uri.c_str(), BAD_CAST c.baseURI.c_str());
    if (r) resolved = (const char*)r;
    xmlFree(r);
  }
  for (auto& key : {uri, resolved}) {
    auto d = e.documents.find(key);
    if (d != e.documents.end()) return d->second;
  }
  std::vector<std::string> files{filePath(resolved)};
  if (!uri.empty() && uri[0] != '/' && uri.find(':') == std::string::npos)
    for (auto& dir : c.uriPath) files.push_back(dir + "/" + uri);
  for (auto& f : files) {
    std::error_code ec;
    if (f.empty() || !std::filesystem::is_regular_file(f, ec)) continue;
    std::ifstream file(f, std::ios::binary);
    if (!file) continue;
    std::ostringstream text;
    text << file.rdbuf();
    return parseDocument(text.str(), f);
  }
  fail("FODC0002", "cannot retrieve document " + uri);
}

static Item documentItem(const std::shared_ptr<Doc>& d) { return Item{nodeValue((xmlNodePtr)d->doc)}; }

API XmlDataManager* new_XmlDataManager__SWIG_0(XmlDataManager* m) {
  return guard([&] { return new XmlDataManager(self(m)); });
}
API XmlDataManager* new_XmlDataManager__SWIG_1(XmlDataManager* m) {
  return guard([&] { return new XmlDataManager(self(m)); });
}
API void delete_XmlDataManager(XmlDataManager* m) { delete m; }

API DocumentManager* XmlDataManager_getDocumentManager(XmlDataManager* m) {
  return guard([&] {
    engineOf(self(m).e);
    return new DocumentManager{m->e};
  });
}
API CollectionManager* XmlDataManager_getCollectionManager(XmlDataManager* m) {
  return guard([&] {
    engineOf(self(m).e);
    return new CollectionManager{m->e, false};
  });
}
API CollectionManager* XmlDataManager_getW3CCollectionManager(XmlDataManager* m) {
  return guard([&] {
    engineOf(self(m).e);
    return new CollectionManager{m->e, true};
  });
}
API Iterator* XmlDataManager_parseXML(XmlDataManager* m, const char* aDoc) {
  return guard([&] {
    engineOf(self(m).e);
    return newIterator({documentItem(parseDocument(in(aDoc), ""))});
  });
}
API Item* XmlDataManager_parseXMLtoItem__SWIG_0(XmlDataManager* m, const char* aDoc) {
  return guard([&] {
    engineOf(self(m).e);
    return new Item(documentItem(parseDocument(in(aDoc), "")));
  });
}

API void delete_DocumentManager(DocumentManager* m) { delete m; }
API void DocumentManager_put(DocumentManager* m, const char* aURI, Item* aDocument) {
  guard([&] {
    Engine& e = engineOf(self(m).e);
    Value& v = value(aDocument);
    if (v.kind != Kind::Node || v.node->type != XML_DOCUMENT_NODE)
      fail("XPTY0004", "only a document node can be put");
    if (e.documents.count(in(aURI))) fail(API_EXISTS, "document " + in(aURI) + " exists already");
    e.documents[in(aURI)] = v.doc;
  });
}

// ---- collections ----------------------------------------------------------------------------
static void createCollection(Engine& e, const std::string& key, const std::string& shown,
                             ItemSequence* contents) {
  std::vector<Item> items;
  if (contents) items = contents->items;
  for (auto& i : items)
    if (!i.v || i.v->kind != Kind::Node) fail("XPTY0004", "collection contents must be nodes");
  if (e.collections.count(key)) fail(API_EXISTS, "collection " + shown + " exists already");
  e.collections[key] = std::make_shared<CollectionData>(CollectionData{items});
}

static Collection* getCollection(const std::shared_ptr<Engine>& e, const std::string& key,
                                 const std::string& shown) {
  if (!engineOf(e).collections.count(key))
    fail(API_MISSING, "collection " + shown + " is not available");
  return new Collection{e, key};
}

// The key and shown name of a collection: a QName, or for the W3C manager an anyURI.
static std::pair<std::string, std::string> collectionName(CollectionManager& m, Item* name) {
  if (!m.w3c) {
    QName n = qnameOf(name);
    return {n.key(), n.lexical()};
  }
  Value& v = value(name);
  if (v.kind != Kind::Atomic || v.type != "anyURI") fail("XPTY0004", "the name must be an xs:anyURI");
  return {v.text, v.text};
}

API void delete_CollectionManager(CollectionManager* m) { delete m; }
API void CollectionManager_createCollection(CollectionManager* m, Item* aName, ItemSequence* aContents) {
  guard([&] {
    auto n = collectionName(self(m), aName);
    createCollection(engineOf(m->e), n.first, n.second, aContents);
  });
}
API Collection* CollectionManager_getCollection(CollectionManager* m, Item* aName) {
  return guard([&] {
    auto n = collectionName(self(m), aName);
    return getCollection(m->e, n.first, n.second);
  });
}

API void delete_Collection(Collection* c) { delete c; }
API Iterator* Collection_contents(Collection* c) {
  return guard([&] {
    auto& all = engineOf(self(c).e).collections;
    auto d = all.find(c->key);
    if (d == all.end()) fail(API_MISSING, "collection deleted");
    return newIterator(d->second->items);
  });
}

API ItemSequence* new_ItemSequence(Item* aItem) {
  return guard([&] {
    value(aItem);
    return new ItemSequence{{*aItem}};
  });
}
API void delete_ItemSequence(ItemSequence* s) { delete s; }
API Iterator* ItemSequence_getIterator(ItemSequence* s) {
  return guard([&] { return newIterator(self(s).items); });
}

// ---- static collection manager: the declarations of one static context ----------------------
API StaticCollectionManager* XQuery_getStaticCollectionManager(XQuery* x) {
  return guard([&] {
    QueryData& q = self(self(x).q.get());
    if (!q.compiled) fail(API_STATE, "query not compiled");
    return new StaticCollectionManager{q.sctx};
  });
}
API StaticCollectionManager* StaticContext_getStaticCollectionManager(StaticContext* sc) {
  return guard([&] {
    sctxOf(sc);
    return new StaticCollectionManager{sc->c};
  });
}
API StaticCollectionManager* new_StaticCollectionManager__SWIG_0(StaticCollectionManager* m) {
  return guard([&] { return new StaticCollectionManager(self(m)); });
}
API StaticCollectionManager* new_StaticCollectionManager__SWIG_1(StaticCollectionManager* m) {
  return guard([&] { return new StaticCollectionManager(self(m)); });
}
API void delete_StaticCollectionManager(StaticCollectionManager* m) { delete m; }
API void StaticCollectionManager_registerDiagnosticHandler(StaticCollectionManager* m,
                                                           DiagnosticHandler* h) {
  guard([&] { self(m).handler = h; });
}

// Errors of a manager go to its handler, if one was registered.
static DiagnosticHandler* handlerOf(StaticCollectionManager* m) { return m ? m->handler : nullptr; }

static SctxData& contextOf(StaticCollectionManager* m) {
  auto& c = self(m).c;
  if (!c || c->destroyed) fail(API_NULL, "static context destroyed");
  engineOf(c->engine);
  return *c;
}

static bool declared(const std::vector<QName>& names, const QName& n) {
  for (auto& d : names)
    if (d.key() == n.key()) return true;
  return false;
}

// The declared names for which available(key) holds.
template <class F>
static ItemSequence* names(const std::vector<QName>& all, F available) {
  auto* s = new ItemSequence();
  for (auto& n : all)
    if (available(n.key())) s->items.push_back(Item{qnameValue(n)});
  return s;
}

static void createDeclared(StaticCollectionManager* m, Item* aName, ItemSequence* contents) {
  SctxData& c = contextOf(m);
  QName n = qnameOf(aName);
  if (!declared(c.declaredCollections, n))
    fail(API_MISSING, "collection " + n.lexical() + " is not declared");
  createCollection(*c.engine, n.key(), n.lexical(), contents);
}

API ItemSequence* StaticCollectionManager_declaredCollections(StaticCollectionManager* m) {
  return guard(handlerOf(m), [&] {
    return names(contextOf(m).declaredCollections, [](const std::string&) { return true; });
  });
}
API ItemSequence* StaticCollectionManager_declaredIndexes(StaticCollectionManager* m) {
  return guard(handlerOf(m), [&] {
    return names(contextOf(m).declaredIndexes, [](const std::string&) { return true; });
  });
}
API BOOL StaticCollectionManager_isDeclaredCollection(StaticCollectionManager* m, Item* aQName) {
  return guard(handlerOf(m), [&]() -> BOOL {
    return declared(contextOf(m).declaredCollections, qnameOf(aQName));
  });
}
API BOOL StaticCollectionManager_isDeclaredIndex(StaticCollectionManager* m, Item* aQName) {
  return guard(handlerOf(m), [&]() -> BOOL {
    return declared(contextOf(m).declaredIndexes, qnameOf(aQName));
  });
}
API void StaticCollectionManager_createCollection__SWIG_0(StaticCollectionManager* m, Item* aName) {
  guard(handlerOf(m), [&] { createDeclared(m, aName, nullptr); });
}
API void StaticCollectionManager_createCollection__SWIG_1(StaticCollectionManager* m, Item* aName,
                                                          ItemSequence* aContents) {
  guard(handlerOf(m), [&] { createDeclared(m, aName, aContents); });
}
API ItemSequence* StaticCollectionManager_availableCollections(StaticCollectionManager* m) {
  return guard(handlerOf(m), [&] {
    SctxData& c = contextOf(m);
    return names(c.declaredCollections,
                 [&](const std::string& k) { return c.engine->collections.count(k) > 0; });
  });
}
API BOOL StaticCollectionManager_isAvailableCollection(StaticCollectionManager* m, Item* aName) {
  return guard(handlerOf(m), [&]() -> BOOL {
    return contextOf(m).engine->collections.count(qnameOf(aName).key()) > 0;
  });
}
API void StaticCollectionManager_deleteCollection(StaticCollectionManager* m, Item* aName) {
  guard(handlerOf(m), [&] {
    QName n = qnameOf(aName);
    if (!contextOf(m).engine->collections.erase(n.key()))
      fail(API_MISSING, "collection " + n.lexical() + " is not available");
  });
}
API Collection* StaticCollectionManager_getCollection(StaticCollectionManager* m, Item* aName) {
  return guard(handlerOf(m), [&] {
    QName n = qnameOf(aName);
    return getCollection(contextOf(m).engine, n.key(), n.lexical());
  });
}

API void StaticCollectionManager_createIndex(StaticCollectionManager* m, Item* aQName) {
  guard(handlerOf(m), [&] {
    SctxData& c = contextOf(m);
    QName n = qnameOf(aQName);
    if (!declared(c.declaredIndexes, n)) fail(API_MISSING, "index " + n.lexical() + " is not declared");
    if (!c.engine->indexes.insert(n.key()).second)
      fail(API_EXISTS, "index " + n.lexical() + " exists already");
  });
}
API void StaticCollectionManager_deleteIndex(StaticCollectionManager* m, Item* aQName) {
  guard(handlerOf(m), [&] {
    QName n = qnameOf(aQName);
    if (!contextOf(m).engine->indexes.erase(n.key()))
      fail(API_MISSING, "index " + n.lexical() + " is not available");
  });
}
API ItemSequence* StaticCollectionManager_availableIndexes(StaticCollectionManager* m) {
  return guard(handlerOf(m), [&] {
    SctxData& c = contextOf(m);
    return names(c.declaredIndexes,
                 [&](const std::string& k) { return c.engine->indexes.count(k) > 0; });
  });
}
API BOOL StaticCollectionManager_isAvailableIndex(StaticCollectionManager* m, Item* aQName) {
  return guard(handlerOf(m), [&]() -> BOOL {
    return contextOf(m).engine->indexes.count(qnameOf(aQName).key()) > 0;
  });
}
