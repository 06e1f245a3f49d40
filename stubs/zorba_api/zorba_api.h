// Stand-in for the native engine library that the C# API (org.bramerel.api) calls through
// zorba_apiPINVOKE. The real engine is not part of this project and cannot be had here. This
// library exports each of those functions under the same name, keeps the objects that the C#
// wrappers hold, and hands XPath evaluation, XML parsing and serialization to libxml2.
// See README.md for what it does and what it does not do.
#pragma once

#include <libxml/parser.h>
#include <libxml/tree.h>
#include <libxml/xpath.h>
#include <libxml/xpathInternals.h>

#include <cstring>
#include <functional>
#include <map>
#include <memory>
#include <set>
#include <string>
#include <vector>

#define API extern "C" __attribute__((visibility("default")))
typedef unsigned int BOOL;  // a .NET bool crosses as a 4-byte int

extern const char* const XS_NS;  // http://www.w3.org/2001/XMLSchema
extern const char* const FN_NS;  // http://www.w3.org/2005/xpath-functions

// ---- errors: thrown as Failure inside the stand-in, never across the boundary -------------------
struct Error { std::string code; };
struct ZorbaException {
  Error code;
  std::string description, file;
  unsigned fileLine = 0;
  virtual ~ZorbaException() = default;
};
struct XQueryException : ZorbaException {
  unsigned line = 0, column = 0;
  std::string queryURI;
};
struct Failure { std::shared_ptr<ZorbaException> ex; };

// Codes: the XQuery ones where one fits (XPST0003, XPDY0002, FORG0001, FODC0002, ...), else these.
#define API_NULL "API0001"      // a null, destroyed or shut-down object
#define API_STATE "API0002"     // a call out of order (not compiled, not opened, ...)
#define API_ARG "API0003"       // an argument the call cannot take
#define API_EXISTS "API0004"    // a document, collection or index that exists already
#define API_MISSING "API0005"   // a collection or index that is not declared or not available

[[noreturn]] void fail(const std::string& code, const std::string& description,
                       const char* file = __builtin_FILE(), unsigned line = __builtin_LINE());
[[noreturn]] void failQuery(const std::string& code, const std::string& description,
                            unsigned queryLine, unsigned queryColumn, const std::string& queryURI,
                            const char* file = __builtin_FILE(), unsigned line = __builtin_LINE());

// A director class: the C# subclass's error() where it overrides it, else the base behaviour,
// which reports the error as if no handler had been given.
struct DiagnosticHandler {
  void (*onError)(ZorbaException*, BOOL isQueryException) = nullptr;
  std::vector<std::shared_ptr<ZorbaException>> received;  // kept while C# may read them
  void error(ZorbaException& e);
};

// Sends the error to the handler, or with none to the callback that C# registered, which makes the
// C# call throw an exception whose message starts with the code.
void report(const Failure& f, DiagnosticHandler* handler);

// Runs one exported call: no C++ exception leaves it; an error is reported and the result is empty.
template <class F>
auto guard(DiagnosticHandler* handler, F&& body) -> decltype(body()) {
  try {
    return body();
  } catch (const Failure& f) {
    report(f, handler);
  } catch (const std::exception& e) {
    try { fail(API_ARG, e.what()); } catch (const Failure& f) { report(f, handler); }
  }
  return decltype(body())();
}
template <class F>
auto guard(F&& body) -> decltype(body()) { return guard(nullptr, body); }

// The object behind a handle; a null one is an error, never a crash.
template <class T>
T& self(T* p) {
  if (!p) fail(API_NULL, "null object");
  return *p;
}

inline std::string in(const char* s) { return s ? s : ""; }
inline char* out(const std::string& s) { return strdup(s.c_str()); }  // .NET frees it

// libxml2's messages, captured while one of these lives instead of being printed.
struct XmlErrors {
  std::string message;
  int code = 0, line = 0, column = 0;
  void *previousContext, *previousGenericContext;
  xmlStructuredErrorFunc previousHandler;
  xmlGenericErrorFunc previousGeneric;
  XmlErrors();
  ~XmlErrors();
  static void onError(void* self, xmlErrorPtr e);
};

// ---- QNames ---------------------------------------------------------------------------------
struct QName {
  std::string uri, prefix, local;
  std::string key() const { return "{" + uri + "}" + local; }  // Clark notation, for maps
  std::string lexical() const { return prefix.empty() ? local : prefix + ":" + local; }
};

// ---- items ----------------------------------------------------------------------------------
// A libxml2 document shared by the node items that point into it. xmlDoc::_private points back
// here, so any node finds its owner. A fragment holds nodes made without a parent: its document
// node is never shown, and its top nodes have no parent.
struct Doc : std::enable_shared_from_this<Doc> {
  xmlDocPtr doc;
  bool fragment;
  explicit Doc(xmlDocPtr d, bool isFragment = false);
  ~Doc();
  static std::shared_ptr<Doc> of(xmlNodePtr node);
  static std::shared_ptr<Doc> newFragment();
};

enum class Kind { Atomic, Node, JsonNull, JsonArray, JsonObject };
struct Value {
  Kind kind = Kind::Atomic;
  std::string type;  // atomic: local name of the xs: type ("string", "double", "QName", ...)
  std::string text;  // atomic: canonical lexical form
  QName qname;       // atomic xs:QName
  std::shared_ptr<Doc> doc;
  xmlNodePtr node = nullptr;  // node (an xmlAttr is used through its xmlNode prefix)
  std::vector<std::pair<std::string, std::shared_ptr<Value>>> members;  // JSON (array keys empty)
};
using ValuePtr = std::shared_ptr<Value>;

struct Item { ValuePtr v; };  // a null v is the null item
ValuePtr atomic(const std::string& type, const std::string& text);
ValuePtr nodeValue(xmlNodePtr node);
ValuePtr qnameValue(const QName& name);
std::string stringValue(const Value& v);
bool numeric(const Value& v);        // an atomic value of a numeric type
// XQuery's string form in the shortest digits that read back as d (d rounded to a float first when single):
// 42, 0.5, NaN, INF, -INF, 1.0E20
std::string formatDouble(double d, bool single = false);
std::string plainNumber(double d, bool single = false);  // the same digits without an exponent
Value& value(Item* item);            // the item's value; a null item is an error
const QName& qnameOf(Item* item);    // an xs:QName item's name; any other item is an error

struct Iterator {
  std::vector<Item> items;
  std::function<std::vector<Item>()> source;  // where set, open() fills items from it
  size_t pos = 0;
  bool opened = false;
  DiagnosticHandler* handler = nullptr;
};
Iterator* newIterator(std::vector<Item> items);

struct ItemVector { std::vector<Item> items; };
struct StringVector { std::vector<std::string> items; };
struct StringPair { std::string first, second; };
struct StringPairVector { std::vector<StringPair> items; };
struct ItemPair { Item first, second; };
struct ItemSequence { std::vector<Item> items; };

// ---- serialization --------------------------------------------------------------------------
// Fields hold the C# enum ordinals (SerializationOptions.*: YES = 0, NO = 1; Standalone OMIT = 2).
struct SerializationOptions {
  int method = 0, indent = 1, omitXmlDeclaration = 1, standalone = 2, byteOrderMark = 1,
      escapeUriAttributes = 0, includeContentType = 0, undeclarePrefixes = 1, normalization = 5;
};
std::string serialize(const std::vector<Item>& items, const SerializationOptions& options);

// ---- engine, store --------------------------------------------------------------------------
struct CollectionData { std::vector<Item> items; };
struct Engine {
  bool down = false;
  std::map<std::string, std::shared_ptr<Doc>> documents;                // DocumentManager.put
  std::map<std::string, std::shared_ptr<CollectionData>> collections;   // by QName key or URI
  std::set<std::string> indexes;                                        // by QName key
};
struct Store {
  virtual ~Store() = default;
  virtual void* getStore() = 0;
};
struct Zorba { std::shared_ptr<Engine> e; };
struct StoreState : std::enable_shared_from_this<StoreState> {
  bool down = false;
  Zorba* zorba = nullptr;  // the store's one engine instance, never deleted: getInstance hands it out
};
struct InMemoryStore : Store {
  std::shared_ptr<StoreState> s;
  explicit InMemoryStore(std::shared_ptr<StoreState> state) : s(std::move(state)) {}
  void* getStore() override { return s.get(); }
};
Engine& engineOf(const std::shared_ptr<Engine>& e);  // fails where null or shut down
struct ItemFactory { std::shared_ptr<Engine> e; };
struct XmlDataManager { std::shared_ptr<Engine> e; };
struct DocumentManager { std::shared_ptr<Engine> e; };
struct CollectionManager { std::shared_ptr<Engine> e; bool w3c = false; };
struct Collection { std::shared_ptr<Engine> e; std::string key; };
struct CompilerHints {};

// ---- static context and types ---------------------------------------------------------------
// Kinds and quantifiers as the C# IdentTypes enums number them.
enum IdentKind {
  NAMED_TYPE, ELEMENT_TYPE, ATTRIBUTE_TYPE, DOCUMENT_TYPE, PI_TYPE, TEXT_TYPE, COMMENT_TYPE,
  ANY_NODE_TYPE, ITEM_TYPE, EMPTY_TYPE, ATOMIC_OR_UNION_TYPE, STRUCTURED_ITEM_TYPE,
  SCHEMA_ELEMENT_TYPE, SCHEMA_ATTRIBUTE_TYPE, NAMESPACE_TYPE, JSON_ITEM_TYPE, JSON_OBJECT_TYPE,
  JSON_ARRAY_TYPE, INVALID_TYPE
};
enum Quantifier { QUANT_ONE, QUANT_QUESTION, QUANT_PLUS, QUANT_STAR };
struct TypeData {
  int kind = INVALID_TYPE, quantifier = QUANT_ONE;
  std::string uri, local;                // the type's name (named, atomic, element/attribute content)
  std::string nodeUri, nodeLocal;        // the element or attribute name
  bool uriWildcard = false, localWildcard = false, nillable = false;
  std::shared_ptr<TypeData> content;     // content type of a document, element or attribute test
};
struct SequenceType { std::shared_ptr<TypeData> t; };
struct TypeIdentifier { std::shared_ptr<TypeData> t; };

struct SctxData {
  std::shared_ptr<Engine> engine;
  bool destroyed = false;
  std::map<std::string, std::string> namespaces;  // prefix -> URI, the predeclared ones included
  std::string baseURI, defaultElementNamespace, defaultFunctionNamespace, defaultCollation;
  std::set<std::string> collations;
  // ZorbaConstants ordinals
  int boundarySpace, construction, copyNamespacesPreserve, copyNamespacesInherit, ordering,
      orderEmpty, revalidation, xpath1Compatibility;
  std::map<std::string, std::string> options;  // QName key -> value
  std::set<std::string> disabledFunctions;     // QName key + "#" + arity
  std::vector<std::string> uriPath, libPath, modulePath;
  std::vector<QName> externalVariables, declaredCollections, declaredIndexes;
  std::shared_ptr<TypeData> contextItemType;
  std::string traceTarget = "stdout";
};
std::shared_ptr<SctxData> newSctx(const std::shared_ptr<Engine>& engine);  // XQuery's defaults
struct StaticContext { std::shared_ptr<SctxData> c; };
SctxData& sctxOf(StaticContext* sc);  // fails where null or destroyed

// Resolves "p:local" (or "local", in no namespace) against the context's namespaces.
QName resolveQName(const SctxData& c, const std::string& lexical);
// Reads the declarations at the start of text into c; returns where the body starts.
size_t applyProlog(SctxData& c, const std::string& text);

// ---- queries --------------------------------------------------------------------------------
struct QueryData {
  std::shared_ptr<Engine> engine;
  bool compiled = false;
  std::string text;
  size_t bodyOffset = 0;
  std::shared_ptr<SctxData> sctx;  // the query's own copy: the given context plus its prolog
  xmlXPathCompExprPtr comp = nullptr;
  std::map<std::string, Item> variables;  // QName key -> value
  Item contextItem;
  DiagnosticHandler* handler = nullptr;
  ~QueryData();
};
struct XQuery { std::shared_ptr<QueryData> q; };
struct DynamicContext { std::shared_ptr<QueryData> q; };
struct StaticCollectionManager {
  std::shared_ptr<SctxData> c;
  DiagnosticHandler* handler = nullptr;
};

void compileQuery(QueryData& q, const std::string& text, const std::shared_ptr<SctxData>& base);
std::vector<Item> evaluate(QueryData& q);
// doc($uri): a document put with DocumentManager.put, else the file found through the base URI
// and the URI path.
std::shared_ptr<Doc> loadDocument(const SctxData& c, const std::string& uri);
std::shared_ptr<Doc> parseDocument(const std::string& xml, const std::string& baseURI);

// ---- streams --------------------------------------------------------------------------------
// A director class: the C# subclass's fillStreamCallback/write where it overrides them.
struct ZorbaIOStream {
  std::string data;
  size_t pos = 0;
  int bufferLength = 0;  // how much the engine takes per read; 0: all that is there
  unsigned fills = 0;    // counts setStream calls, so a read knows whether a fill brought more
  void (*onFill)() = nullptr;
  void (*onWrite)(const char*, unsigned) = nullptr;
  void fillStreamCallback();
  void write(const char* data, unsigned len);
};
std::string readAll(ZorbaIOStream& s);                     // until a fill brings nothing more
void writeAll(ZorbaIOStream& s, const std::string& text);  // through write
