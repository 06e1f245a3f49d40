// Part of the stand-in for the native engine library (see zorba_api.h and README.md).
// Items: values, nodes and their documents, the Item members, serialization, pairs and vectors.
#include "zorba_api.h"

#include <libxml/xmlsave.h>

#include <algorithm>
#include <cerrno>
#include <climits>
#include <cmath>
#include <cstdio>

Doc::Doc(xmlDocPtr d, bool isFragment) : doc(d), fragment(isFragment) { doc->_private = this; }
Doc::~Doc() { xmlFreeDoc(doc); }

std::shared_ptr<Doc> Doc::of(xmlNodePtr node) {
  if (!node || !node->doc || !node->doc->_private) fail(API_ARG, "node outside a known document");
  return static_cast<Doc*>(node->doc->_private)->shared_from_this();
}

std::shared_ptr<Doc> Doc::newFragment() {
  return std::make_shared<Doc>(xmlNewDoc(BAD_CAST "1.0"), true);
}

ValuePtr atomic(const std::string& type, const std::string& text) {
  auto v = std::make_shared<Value>();
  v->type = type;
  v->text = text;
  return v;
}

ValuePtr nodeValue(xmlNodePtr node) {
  auto v = std::make_shared<Value>();
  v->kind = Kind::Node;
  v->doc = Doc::of(node);
  v->node = node;
  return v;
}

ValuePtr qnameValue(const QName& name) {
  auto v = atomic("QName", name.lexical());
  v->qname = name;
  return v;
}

std::string stringValue(const Value& v) {
  if (v.kind == Kind::Atomic) return v.text;
  if (v.kind == Kind::Node) {
    xmlChar* s = xmlNodeGetContent(v.node);
    std::string r = s ? (const char*)s : "";
    xmlFree(s);
    return r;
  }
  return v.kind == Kind::JsonNull ? "null" : "";
}

// The shortest "%e" form of d that reads back as it (as a float when single).
static std::string shortestE(double d, bool single) {
  char buf[64];
  for (int p = 1; p <= 17; p++) {
    snprintf(buf, sizeof buf, "%.*e", p - 1, d);
    if (single ? strtof(buf, nullptr) == (float)d : strtod(buf, nullptr) == d) break;
  }
  return buf;
}

std::string plainNumber(double d, bool single) {
  std::string s = shortestE(d, single), digits;
  size_t e = s.find('e');
  for (char c : s.substr(0, e))
    if (isdigit((unsigned char)c)) digits += c;
  int point = std::stoi(s.substr(e + 1)) + 1;  // |d| is 0.<digits> * 10^point
  if (point <= 0) digits.insert(0, 1 - point, '0'), point = 1;
  if (point > (int)digits.size()) digits.append(point - digits.size(), '0');
  std::string r = (d < 0 ? "-" : "") + digits.substr(0, point);
  return point < (int)digits.size() ? r + "." + digits.substr(point) : r;
}

std::string formatDouble(double d, bool single) {
  if (single) d = (float)d;
  if (std::isnan(d)) return "NaN";
  if (std::isinf(d)) return d > 0 ? "INF" : "-INF";
  if (d == 0) return std::signbit(d) ? "-0" : "0";
  double a = std::fabs(d);
  if (a >= 1e-6 && a < 1e6) return plainNumber(d, single);
  std::string s = shortestE(d, single);  // canonical form: mantissa with a '.', exponent E
  size_t e = s.find('e');
  std::string mant = s.substr(0, e);
  if (mant.find('.') == std::string::npos) mant += ".0";
  return mant + "E" + std::to_string(std::stoi(s.substr(e + 1)));
}

Value& value(Item* item) {
  Item& i = self(item);
  if (!i.v) fail(API_NULL, "null item");
  return *i.v;
}

const QName& qnameOf(Item* item) {
  Value& v = value(item);
  if (v.kind != Kind::Atomic || v.type != "QName") fail("XPTY0004", "a QName item is needed");
  return v.qname;
}

Iterator* newIterator(std::vector<Item> items) {
  auto* it = new Iterator();
  it->items = std::move(items);
  return it;
}

// ---- Item -----------------------------------------------------------------------------------
static const std::set<std::string> INTEGERS = {
    "integer", "nonPositiveInteger", "negativeInteger", "long", "int", "short", "byte",
    "nonNegativeInteger", "unsignedLong", "unsignedInt", "unsignedShort", "unsignedByte",
    "positiveInteger"};
bool numeric(const Value& v) {
  return v.kind == Kind::Atomic && (INTEGERS.count(v.type) || v.type == "double" ||
                                    v.type == "float" || v.type == "decimal");
}

// DOM numbers: element 1, attribute 2, text 3 (CDATA too), PI 7, comment 8, document 9; else 0.
static int kindOf(xmlNodePtr n) {
  switch (n->type) {
    case XML_ELEMENT_NODE: case XML_ATTRIBUTE_NODE: case XML_TEXT_NODE: case XML_PI_NODE:
    case XML_COMMENT_NODE: case XML_DOCUMENT_NODE: return n->type;
    case XML_CDATA_SECTION_NODE: return 3;
    case XML_HTML_DOCUMENT_NODE: return 9;
    default: return 0;
  }
}

static Value& nodeOf(Item* p) {
  Value& v = value(p);
  if (v.kind != Kind::Node) fail("XPTY0004", "not a node");
  return v;
}

static bool nodeName(const Value& v, QName& q) {
  int k = kindOf(v.node);
  if (k != 1 && k != 2 && k != 7) return false;
  xmlNsPtr ns = k == 7 ? nullptr : v.node->ns;
  q = {ns ? (const char*)ns->href : "", ns && ns->prefix ? (const char*)ns->prefix : "",
       (const char*)v.node->name};
  return true;
}

// A QName item's name or a named node's name.
static QName nameOf(Item* p) {
  Value& v = value(p);
  QName q;
  if (v.kind == Kind::Atomic && v.type == "QName") return v.qname;
  if (v.kind != Kind::Node || !nodeName(v, q)) fail("XPTY0004", "not a QName or a named node");
  return q;
}

static long long integer(Item* p, long long lo, long long hi) {
  Value& v = value(p);
  if (v.kind != Kind::Atomic || !INTEGERS.count(v.type))
    fail("XPTY0004", "not an integer: " + stringValue(v));
  errno = 0;
  char* end;
  long long n = strtoll(v.text.c_str(), &end, 10);
  if (errno || *end || n < lo || n > hi) fail("FOCA0003", "integer out of range: " + v.text);
  return n;
}

static void atomize(const ValuePtr& v, std::vector<Item>& r) {
  if (v->kind == Kind::Node) {
    int k = kindOf(v->node);
    r.push_back({atomic(k == 7 || k == 8 ? "string" : "untypedAtomic", stringValue(*v))});
  } else if (v->kind == Kind::JsonArray) {
    for (auto& m : v->members) atomize(m.second, r);
  } else if (v->kind == Kind::JsonObject) {
    fail("JNTY0004", "an object cannot be atomized");
  } else {
    r.push_back({v});
  }
}

static Iterator* nodes(xmlNodePtr first) {
  std::vector<Item> r;
  for (xmlNodePtr n = first; n; n = n->next)
    if (kindOf(n)) r.push_back({nodeValue(n)});
  return newIterator(r);
}

API Item* new_Item__SWIG_0() { return guard([] { return new Item(); }); }
API Item* new_Item__SWIG_1(Item* aItem) { return guard([&] { return new Item(self(aItem)); }); }
API Item* new_Item__SWIG_2(Item* aZItem) { return guard([&] { return new Item(self(aZItem)); }); }
API void delete_Item(Item* p) { delete p; }
API Item* Item_createEmptyItem() { return guard([] { return new Item(); }); }
API void Item_close(Item* p) { guard([&] { self(p).v.reset(); }); }

API char* Item_getStringValue(Item* p) { return guard([&] { return out(stringValue(value(p))); }); }
API int Item_getIntValue(Item* p) {
  return guard([&] { return (int)integer(p, INT_MIN, INT_MAX); });
}
API long long Item_getLongValue(Item* p) {
  return guard([&] { return integer(p, LLONG_MIN, LLONG_MAX); });
}
API unsigned Item_getUnsignedIntValue(Item* p) {
  return guard([&] { return (unsigned)integer(p, 0, UINT_MAX); });
}
API double Item_getDoubleValue(Item* p) {
  return guard([&] {
    Value& v = value(p);
    if (!numeric(v)) fail("XPTY0004", "not a number: " + stringValue(v));
    return strtod(v.text.c_str(), nullptr);
  });
}
API BOOL Item_getBooleanValue(Item* p) {
  return guard([&]() -> BOOL {
    Value& v = value(p);
    if (v.kind != Kind::Atomic || v.type != "boolean")
      fail("XPTY0004", "not a boolean: " + stringValue(v));
    return v.text == "true" || v.text == "1";
  });
}

API BOOL Item_isNull(Item* p) { return guard([&]() -> BOOL { return !self(p).v; }); }
API BOOL Item_isAtomic(Item* p) {
  return guard([&]() -> BOOL {
    return self(p).v && (p->v->kind == Kind::Atomic || p->v->kind == Kind::JsonNull);
  });
}
API BOOL Item_isNode(Item* p) {
  return guard([&]() -> BOOL { return self(p).v && p->v->kind == Kind::Node; });
}
API BOOL Item_isNaN(Item* p) {
  return guard([&]() -> BOOL {
    Value& v = value(p);
    return (v.type == "double" || v.type == "float") && v.text == "NaN";
  });
}
API BOOL Item_isPosOrNegInf(Item* p) {
  return guard([&]() -> BOOL {
    Value& v = value(p);
    return (v.type == "double" || v.type == "float") && (v.text == "INF" || v.text == "-INF");
  });
}

// Atomic values: their xs: type; elements and documents xs:untyped; other nodes the type of their
// typed value; JSON items js:null, js:array, js:object.
API Item* Item_getType(Item* p) {
  return guard([&] {
    Value& v = value(p);
    if (v.kind == Kind::JsonNull || v.kind == Kind::JsonArray || v.kind == Kind::JsonObject) {
      const char* js =
          v.kind == Kind::JsonNull ? "null" : v.kind == Kind::JsonArray ? "array" : "object";
      return new Item{qnameValue({"http://jsoniq.org/types", "js", js})};
    }
    std::string t = v.type;
    if (v.kind == Kind::Node) {
      int k = kindOf(v.node);
      t = k == 1 || k == 9 ? "untyped" : k == 7 || k == 8 ? "string" : "untypedAtomic";
    }
    return new Item{qnameValue({XS_NS, "xs", t})};
  });
}

// Effective boolean value: nodes and JSON arrays and objects true, null false, booleans their
// value, strings non-empty, numbers neither 0 nor NaN; other types FORG0006.
API Item* Item_getEBV(Item* p) {
  return guard([&] {
    Value& v = value(p);
    bool b;
    if (v.kind != Kind::Atomic) b = v.kind != Kind::JsonNull;
    else if (v.type == "boolean") b = v.text == "true" || v.text == "1";
    else if (v.type == "string" || v.type == "anyURI" || v.type == "untypedAtomic")
      b = !v.text.empty();
    else if (numeric(v)) b = v.text != "NaN" && strtod(v.text.c_str(), nullptr) != 0;
    else fail("FORG0006", "no effective boolean value for xs:" + v.type);
    return new Item{atomic("boolean", b ? "true" : "false")};
  });
}

API Iterator* Item_getAtomizationValue(Item* p) {
  return guard([&] {
    std::vector<Item> r;
    value(p);
    atomize(p->v, r);
    return newIterator(r);
  });
}

API int Item_getNodeKind(Item* p) { return guard([&] { return kindOf(nodeOf(p).node); }); }

API BOOL Item_getNodeName(Item* p, Item* aNodeName) {
  return guard([&]() -> BOOL {
    QName q;
    if (!nodeName(nodeOf(p), q)) return false;
    self(aNodeName).v = qnameValue(q);
    return true;
  });
}
API char* Item_getLocalName(Item* p) { return guard([&] { return out(nameOf(p).local); }); }
API char* Item_getNamespace(Item* p) { return guard([&] { return out(nameOf(p).uri); }); }
API char* Item_getPrefix(Item* p) { return guard([&] { return out(nameOf(p).prefix); }); }

// A root, or a top node of a fragment, has a null parent.
API Item* Item_getParent(Item* p) {
  return guard([&] {
    Value& v = nodeOf(p);
    xmlNodePtr n = v.node->parent;
    if (!n || (v.doc->fragment && n == (xmlNodePtr)v.doc->doc)) return new Item();
    return new Item{nodeValue(n)};
  });
}
API Iterator* Item_getChildren(Item* p) {
  return guard([&] {
    xmlNodePtr n = nodeOf(p).node;
    int k = kindOf(n);
    return nodes(k == 1 || k == 9 ? n->children : nullptr);
  });
}
API Iterator* Item_getAttributes(Item* p) {
  return guard([&] {
    xmlNodePtr n = nodeOf(p).node;
    return nodes(kindOf(n) == 1 ? (xmlNodePtr)n->properties : nullptr);
  });
}
API StringPairVector* Item_getNamespaceBindings(Item* p) {
  return guard([&] {
    Value& v = nodeOf(p);
    auto* r = new StringPairVector();
    xmlNsPtr* list = xmlGetNsList(v.doc->doc, v.node);
    for (xmlNsPtr* ns = list; ns && *ns; ns++)
      if ((*ns)->href && *(*ns)->href)
        r->items.push_back(
            {(*ns)->prefix ? (const char*)(*ns)->prefix : "", (const char*)(*ns)->href});
    xmlFree(list);
    return r;
  });
}

// ---- serialization --------------------------------------------------------------------------
static std::string escape(const std::string& s, bool attribute) {
  std::string r;
  for (char c : s) {
    if (c == '&') r += "&amp;";
    else if (c == '<') r += "&lt;";
    else if (c == '>') r += "&gt;";
    else if (c == '"' && attribute) r += "&quot;";
    else r += c;
  }
  return r;
}

// A copy in a document of its own: it declares the namespaces in scope, and libxml2's HTML
// output may add its content-type meta element there.
static std::string xml(const Value& v, const SerializationOptions& o) {
  if (kindOf(v.node) == 2) {
    QName q;
    nodeName(v, q);
    return q.lexical() + "=\"" + escape(stringValue(v), true) + "\"";
  }
  bool html = o.method == 1, isDoc = kindOf(v.node) == 9;
  xmlDocPtr doc = isDoc ? xmlCopyDoc((xmlDocPtr)v.node, 1) : xmlNewDoc(BAD_CAST "1.0");
  if (!isDoc) {
    xmlNodePtr copy = xmlAddChild((xmlNodePtr)doc, xmlDocCopyNode(v.node, doc, 1));
    xmlNsPtr* inScope = copy->type == XML_ELEMENT_NODE ? xmlGetNsList(v.node->doc, v.node) : nullptr;
    for (xmlNsPtr* ns = inScope; ns && *ns; ns++)
      xmlNewNs(copy, (*ns)->href, (*ns)->prefix);  // does nothing where the copy declares the prefix
    xmlFree(inScope);
  }
  int flags = XML_SAVE_NO_DECL | (o.indent == 0 ? XML_SAVE_FORMAT : 0) |
              (html ? XML_SAVE_AS_HTML : o.method == 2 ? XML_SAVE_XHTML : 0);
  xmlBufferPtr buf = xmlBufferCreate();
  xmlSaveCtxtPtr ctxt =
      xmlSaveToBuffer(buf, html && o.includeContentType ? nullptr : "UTF-8", flags);
  for (xmlNodePtr n = doc->children; n; n = n->next) {
    if (n != doc->children && o.indent == 0) {
      xmlSaveFlush(ctxt);
      xmlBufferCCat(buf, "\n");
    }
    xmlSaveTree(ctxt, n);
  }
  xmlSaveClose(ctxt);
  std::string r = (const char*)xmlBufferContent(buf);
  xmlBufferFree(buf);
  xmlFreeDoc(doc);
  return r;
}

static std::string json(const Value& v, const SerializationOptions& o) {
  if (v.kind == Kind::JsonNull) return "null";
  if (v.kind == Kind::JsonArray || v.kind == Kind::JsonObject) {
    bool object = v.kind == Kind::JsonObject;
    std::string r = object ? "{" : "[";
    for (auto& m : v.members) {
      if (r.size() > 1) r += ",";
      if (object) r += json(*atomic("string", m.first), o) + ":";
      r += json(*m.second, o);
    }
    return r + (object ? "}" : "]");
  }
  if (v.type == "boolean" || numeric(v)) return v.text;
  std::string s = v.kind == Kind::Node ? xml(v, o) : v.text, r = "\"";
  for (unsigned char c : s) {
    if (c == '"' || c == '\\') r += '\\', r += c;
    else if (c == '\n') r += "\\n";
    else if (c == '\r') r += "\\r";
    else if (c == '\t') r += "\\t";
    else if (c < 0x20) {
      char u[8];
      snprintf(u, sizeof u, "\\u%04x", c);
      r += u;
    } else r += c;
  }
  return r + "\"";
}

// Methods xml, html, xhtml; text and binary give string values. Adjacent atomic values are
// separated by one space. The XML declaration (xml and xhtml, unless omitted) is left out where
// the result is JSON text.
std::string serialize(const std::vector<Item>& items, const SerializationOptions& o) {
  XmlErrors errors;
  bool text = o.method >= 3, jsonOnly = !items.empty(), lastAtomic = false;
  std::string body;
  for (const Item& i : items) {
    if (!i.v) fail(API_NULL, "null item");
    const Value& v = *i.v;
    bool isAtomic = v.kind == Kind::Atomic;
    jsonOnly = jsonOnly && !isAtomic && v.kind != Kind::Node;
    if (isAtomic && lastAtomic) body += " ";
    lastAtomic = isAtomic;
    if (text) body += stringValue(v);
    else if (isAtomic) body += escape(v.text, false);
    else if (v.kind == Kind::Node) body += xml(v, o);
    else body += json(v, o);
  }
  std::string r = o.byteOrderMark == 0 ? "\xEF\xBB\xBF" : "";
  if ((o.method == 0 || o.method == 2) && o.omitXmlDeclaration == 1 && !jsonOnly) {
    r += "<?xml version=\"1.0\" encoding=\"UTF-8\"";
    if (o.standalone != 2) r += o.standalone == 0 ? " standalone=\"yes\"" : " standalone=\"no\"";
    r += "?>\n";
  }
  return r + body;
}

API char* Item_serialize__SWIG_0(Item* p) {
  return guard([&] { return out(serialize({self(p)}, SerializationOptions())); });
}
API char* Item_serialize__SWIG_1(Item* p, SerializationOptions* serOptions) {
  return guard([&] { return out(serialize({self(p)}, self(serOptions))); });
}

// ---- SerializationOptions: fields hold the C# enum ordinals ----------------------------------
static void setOption(int& field, int value, int count) {
  if (value < 0 || value >= count) fail(API_ARG, "no such option value: " + std::to_string(value));
  field = value;
}

API SerializationOptions* new_SerializationOptions() {
  return guard([] { return new SerializationOptions(); });
}
API void delete_SerializationOptions(SerializationOptions* p) { delete p; }
API void SerializationOptions_setSerializationMethod(SerializationOptions* p, int v) {
  guard([&] { setOption(self(p).method, v, 5); });
}
API void SerializationOptions_setIndent(SerializationOptions* p, int v) {
  guard([&] { setOption(self(p).indent, v, 2); });
}
API void SerializationOptions_setOmitXMLDeclaration(SerializationOptions* p, int v) {
  guard([&] { setOption(self(p).omitXmlDeclaration, v, 2); });
}
API void SerializationOptions_setStandalone(SerializationOptions* p, int v) {
  guard([&] { setOption(self(p).standalone, v, 3); });
}
API void SerializationOptions_setByteOrderMark(SerializationOptions* p, int v) {
  guard([&] { setOption(self(p).byteOrderMark, v, 2); });
}
API void SerializationOptions_setEscapeUriAttributes(SerializationOptions* p, int v) {
  guard([&] { setOption(self(p).escapeUriAttributes, v, 2); });
}
API void SerializationOptions_setIncludeContentType(SerializationOptions* p, int v) {
  guard([&] { setOption(self(p).includeContentType, v, 2); });
}
API void SerializationOptions_setUndeclarePrefixes(SerializationOptions* p, int v) {
  guard([&] { setOption(self(p).undeclarePrefixes, v, 2); });
}
API void SerializationOptions_setNormalizationForm(SerializationOptions* p, int v) {
  guard([&] { setOption(self(p).normalization, v, 6); });
}

// By serialization parameter name; a value's place in its list is its enum ordinal.
API void SerializationOptions_setSerializerOption(SerializationOptions* p, const char* parameter,
                                                   const char* value) {
  guard([&] {
    SerializationOptions& o = self(p);
    std::vector<std::string> yesNo = {"yes", "no"};
    std::map<std::string, std::pair<int*, std::vector<std::string>>> params = {
        {"method", {&o.method, {"xml", "html", "xhtml", "text", "binary"}}},
        {"indent", {&o.indent, yesNo}},
        {"omit-xml-declaration", {&o.omitXmlDeclaration, yesNo}},
        {"standalone", {&o.standalone, {"yes", "no", "omit"}}},
        {"byte-order-mark", {&o.byteOrderMark, yesNo}},
        {"escape-uri-attributes", {&o.escapeUriAttributes, yesNo}},
        {"include-content-type", {&o.includeContentType, yesNo}},
        {"undeclare-prefixes", {&o.undeclarePrefixes, yesNo}},
        {"normalization-form",
         {&o.normalization, {"NFC", "NFD", "NFKC", "NFKD", "fully-normalized", "none"}}}};
    auto param = params.find(in(parameter));
    if (param == params.end())
      fail("SEPM0016", "unknown serialization parameter: " + in(parameter));
    auto& values = param->second.second;
    auto v = std::find(values.begin(), values.end(), in(value));
    if (v == values.end()) fail("SEPM0016", "bad value for " + in(parameter) + ": " + in(value));
    *param->second.first = v - values.begin();
  });
}

// ---- pairs and vectors ----------------------------------------------------------------------
API StringPair* new_StringPair__SWIG_0() { return guard([] { return new StringPair(); }); }
API StringPair* new_StringPair__SWIG_1(const char* t, const char* u) {
  return guard([&] { return new StringPair{in(t), in(u)}; });
}
API StringPair* new_StringPair__SWIG_2(StringPair* p) {
  return guard([&] { return new StringPair(self(p)); });
}
API void delete_StringPair(StringPair* p) { delete p; }
API void StringPair_first_set(StringPair* p, const char* v) {
  guard([&] { self(p).first = in(v); });
}
API char* StringPair_first_get(StringPair* p) { return guard([&] { return out(self(p).first); }); }
API void StringPair_second_set(StringPair* p, const char* v) {
  guard([&] { self(p).second = in(v); });
}
API char* StringPair_second_get(StringPair* p) {
  return guard([&] { return out(self(p).second); });
}

API ItemPair* new_ItemPair__SWIG_0() { return guard([] { return new ItemPair(); }); }
API ItemPair* new_ItemPair__SWIG_1(Item* t, Item* u) {
  return guard([&] { return new ItemPair{self(t), self(u)}; });
}
API ItemPair* new_ItemPair__SWIG_2(ItemPair* p) {
  return guard([&] { return new ItemPair(self(p)); });
}
API void delete_ItemPair(ItemPair* p) { delete p; }
// The getters return the pair's own items, which C# does not free.
API void ItemPair_first_set(ItemPair* p, Item* v) { guard([&] { self(p).first = self(v); }); }
API Item* ItemPair_first_get(ItemPair* p) { return guard([&] { return &self(p).first; }); }
API void ItemPair_second_set(ItemPair* p, Item* v) { guard([&] { self(p).second = self(v); }); }
API Item* ItemPair_second_get(ItemPair* p) { return guard([&] { return &self(p).second; }); }

API StringVector* new_StringVector() { return guard([] { return new StringVector(); }); }
API void delete_StringVector(StringVector* p) { delete p; }
API void StringVector_Add(StringVector* p, const char* x) {
  guard([&] { self(p).items.push_back(in(x)); });
}

API StringPairVector* new_StringPairVector() {
  return guard([] { return new StringPairVector(); });
}
API void delete_StringPairVector(StringPairVector* p) { delete p; }
API void StringPairVector_Add(StringPairVector* p, StringPair* x) {
  guard([&] { self(p).items.push_back(self(x)); });
}
API int StringPairVector_size(StringPairVector* p) {
  return guard([&] { return (int)self(p).items.size(); });
}
API StringPair* StringPairVector_getitem(StringPairVector* p, int index) {
  return guard([&] {
    auto& items = self(p).items;
    if (index < 0 || index >= (int)items.size())
      fail(API_ARG, "index out of range: " + std::to_string(index));
    return new StringPair(items[index]);
  });
}

API ItemVector* new_ItemVector() { return guard([] { return new ItemVector(); }); }
API void delete_ItemVector(ItemVector* p) { delete p; }
API void ItemVector_Add(ItemVector* p, Item* x) {
  guard([&] { self(p).items.push_back(self(x)); });
}
