// Part of the stand-in for the native engine library (see zorba_api.h and README.md).
// Static contexts (StaticContext, ZorbaConstants) and static types (SequenceType, TypeIdentifier).
#include "zorba_api.h"

#include <cctype>

struct ZorbaConstants {};  // only a handle: the C# enums carry the values
typedef const char* Str;

static const char* const CODEPOINT = "http://www.w3.org/2005/xpath-functions/collation/codepoint";

static std::shared_ptr<TypeData> type(int kind, int q = QUANT_ONE) {
  auto t = std::make_shared<TypeData>();
  t->kind = kind, t->quantifier = q;
  return t;
}

std::shared_ptr<SctxData> newSctx(const std::shared_ptr<Engine>& engine) {
  auto c = std::make_shared<SctxData>();
  c->engine = engine;
  c->namespaces = {{"xml", "http://www.w3.org/XML/1998/namespace"}, {"xs", XS_NS},
                   {"xsi", "http://www.w3.org/2001/XMLSchema-instance"}, {"fn", FN_NS},
                   {"local", "http://www.w3.org/2005/xquery-local-functions"}};
  c->defaultFunctionNamespace = FN_NS;
  c->defaultCollation = CODEPOINT;
  c->collations = {CODEPOINT};
  // XQuery's defaults as ZorbaConstants ordinals: strip, preserve, preserve, inherit, ordered,
  // empty least, lax, XPath 2.0
  c->boundarySpace = 1, c->construction = 0, c->copyNamespacesPreserve = 0;
  c->copyNamespacesInherit = 0, c->ordering = 0, c->orderEmpty = 1, c->revalidation = 1;
  c->xpath1Compatibility = 0;
  c->contextItemType = type(ITEM_TYPE, QUANT_QUESTION);
  return c;
}

SctxData& sctxOf(StaticContext* sc) {
  auto& c = self(sc).c;
  if (!c || c->destroyed) fail(API_NULL, "destroyed static context");
  return *c;
}

static StaticContext* wrap(std::shared_ptr<SctxData> c) { return new StaticContext{std::move(c)}; }
static SequenceType* seq(std::shared_ptr<TypeData> t) { return new SequenceType{std::move(t)}; }

// ---- StaticContext --------------------------------------------------------------------------
// Copies share the state. The raw pointer variant wraps the object pointed at.
#define HANDLE(Class, make, field) \
  API Class* new_##Class##__SWIG_0(Class* p) { return guard([&] { return make(self(p).field); }); } \
  API Class* new_##Class##__SWIG_1(Class* p) { return guard([&] { return make(self(p).field); }); } \
  API void delete_##Class(Class* p) { guard([&] { delete p; }); }
HANDLE(StaticContext, wrap, c)

// A child starts from a copy of its parent's settings.
API StaticContext* StaticContext_createChildContext(StaticContext* p) {
  return guard([&] { return wrap(std::make_shared<SctxData>(sctxOf(p))); });
}

API BOOL StaticContext_addNamespace(StaticContext* p, Str prefix, Str uri) {
  return guard([&]() -> BOOL {
    SctxData& c = sctxOf(p);
    std::string pre = in(prefix), u = in(uri);
    if (u.empty() || pre == "xml" || pre == "xmlns" || xmlValidateNCName(BAD_CAST pre.c_str(), 0))
      return false;
    c.namespaces[pre] = u;
    return true;
  });
}

API char* StaticContext_getNamespaceURIByPrefix(StaticContext* p, Str prefix) {
  return guard([&] {
    SctxData& c = sctxOf(p);
    auto i = c.namespaces.find(in(prefix));
    if (i == c.namespaces.end()) fail("XPST0081", "no namespace bound to prefix " + in(prefix));
    return out(i->second);
  });
}

API StringPairVector* StaticContext_getNamespaceBindings(StaticContext* p) {
  return guard([&] {
    auto* v = new StringPairVector();
    for (auto& [pre, uri] : sctxOf(p).namespaces) v->items.push_back({pre, uri});
    return v;
  });
}

// A getter: c is the context.
#define GET_SCTX(R, Name, expr) \
  API R StaticContext_##Name(StaticContext* p) { return guard([&]() -> R { SctxData& c = sctxOf(p); return expr; }); }
// Settings that a setter stores and a getter returns: strings, and modes as ZorbaConstants ordinals.
#define SETTING(Set, Get, T, R, field, put, get) \
  API BOOL StaticContext_##Set(StaticContext* p, T a) { \
    return guard([&]() -> BOOL { sctxOf(p).field = put(a); return true; }); \
  } \
  GET_SCTX(R, Get, get(c.field))
#define STRING(Set, Get, field) SETTING(Set, Get, Str, char*, field, in, out)
#define MODE(Set, Get, field) SETTING(Set, Get, int, int, field, , )
STRING(setBaseURI, getBaseURI, baseURI)
STRING(setDefaultElementAndTypeNamespace, getDefaultElementAndTypeNamespace, defaultElementNamespace)
STRING(setDefaultFunctionNamespace, getDefaultFunctionNamespace, defaultFunctionNamespace)
MODE(setBoundarySpacePolicy, getBoundarySpacePolicy, boundarySpace)
MODE(setConstructionMode, getConstructionMode, construction)
MODE(setOrderingMode, getOrderingMode, ordering)
MODE(setDefaultOrderForEmptySequences, getDefaultOrderForEmptySequences, orderEmpty)
MODE(setXPath1_0CompatibMode, getXPath1_0CompatibMode, xpath1Compatibility)
#undef STRING
#undef MODE
#undef SETTING

API BOOL StaticContext_setCopyNamespacesMode(StaticContext* p, int preserve, int inherit) {
  return guard([&]() -> BOOL {
    SctxData& c = sctxOf(p);
    c.copyNamespacesPreserve = preserve, c.copyNamespacesInherit = inherit;
    return true;
  });
}
API void StaticContext_setRevalidationMode(StaticContext* p, int m) { guard([&] { sctxOf(p).revalidation = m; }); }
GET_SCTX(int, getCopyNamespacesModePreserve, c.copyNamespacesPreserve)
GET_SCTX(int, getCopyNamespacesModeInherit, c.copyNamespacesInherit)
GET_SCTX(int, getRevalidationMode, c.revalidation)

// The codepoint collation is the only one the stand-in knows.
API void StaticContext_addColation(StaticContext* p, Str uri) {
  guard([&] {
    SctxData& c = sctxOf(p);
    if (in(uri) != CODEPOINT) fail("FOCH0002", "unsupported collation " + in(uri));
    c.collations.insert(in(uri));
  });
}
API void StaticContext_setDefaultCollation(StaticContext* p, Str uri) {
  guard([&] {
    SctxData& c = sctxOf(p);
    if (!c.collations.count(in(uri))) fail("FOCH0002", "unknown collation " + in(uri));
    c.defaultCollation = in(uri);
  });
}
GET_SCTX(char*, getDefaultCollation, out(c.defaultCollation))

// The declarations go to a copy, which replaces the context once the whole prolog is read.
API void StaticContext_loadProlog(StaticContext* p, Str prolog, CompilerHints*) {
  guard([&] {
    SctxData& c = sctxOf(p);
    SctxData next = c;
    std::string text = in(prolog);
    for (size_t i = applyProlog(next, text); i < text.size(); i++)
      if (!isspace((unsigned char)text[i])) fail("XPST0003", "a prolog holds declarations only");
    c = next;
  });
}

API void StaticContext_declareOption(StaticContext* p, Item* name, Str val) {
  guard([&] { SctxData& c = sctxOf(p); c.options[qnameOf(name).key()] = in(val); });
}

API BOOL StaticContext_getOption(StaticContext* p, Item* name, std::string* val) {
  return guard([&]() -> BOOL {
    SctxData& c = sctxOf(p);
    auto i = c.options.find(qnameOf(name).key());
    if (i == c.options.end()) return false;
    if (val) *val = i->second;
    return true;
  });
}

API void StaticContext_disableFunction(StaticContext* p, Item* name, int arity) {
  guard([&] {
    SctxData& c = sctxOf(p);
    c.disabledFunctions.insert(qnameOf(name).key() + "#" + std::to_string(arity));
  });
}

// The functions of libxml2's XPath engine (fn: is its no-namespace library), less the disabled
// ones. libxml2 knows no arities, so any arity from 0 up is taken.
API BOOL StaticContext_containsFunction(StaticContext* p, Str uri, Str local, int arity) {
  return guard([&]() -> BOOL {
    SctxData& c = sctxOf(p);
    std::string u = in(uri), l = in(local);
    if (arity < 0 || c.disabledFunctions.count("{" + u + "}" + l + "#" + std::to_string(arity)))
      return false;
    xmlXPathContextPtr x = xmlXPathNewContext(nullptr);
    bool found = xmlXPathFunctionLookupNS(x, BAD_CAST l.c_str(), u == FN_NS ? nullptr : BAD_CAST u.c_str());
    xmlXPathFreeContext(x);
    return found;
  });
}

#define PATH(Name, field) \
  API void StaticContext_##Name(StaticContext* p, StringVector* v) { \
    guard([&] { SctxData& c = sctxOf(p); c.field = self(v).items; }); \
  }
PATH(setURIPath, uriPath)
PATH(setLIBPath, libPath)
PATH(setModulePath, modulePath)
#undef PATH

API void StaticContext_resetTraceStream(StaticContext* p) { guard([&] { sctxOf(p).traceTarget = "stdout"; }); }
API void StaticContext_destroy(StaticContext* p) { guard([&] { sctxOf(p).destroyed = true; }); }

API void StaticContext_getExternalVariables(StaticContext* p, Iterator* vars) {
  guard([&] {
    std::vector<Item> names;
    for (auto& name : sctxOf(p).externalVariables) names.push_back(Item{qnameValue(name)});
    self(vars) = Iterator();
    vars->items = names;
  });
}

GET_SCTX(SequenceType*, getContextItemStaticType, seq(c.contextItemType))
#undef GET_SCTX
API void StaticContext_setContextItemStaticType(StaticContext* p, SequenceType* t) {
  guard([&] { SctxData& c = sctxOf(p); c.contextItemType = self(t).t; });
}

API SequenceType* StaticContext_getDocumentType(StaticContext* p, Str uri) {
  return guard([&] {
    Engine& e = engineOf(sctxOf(p).engine);
    return seq(e.documents.count(in(uri)) ? type(DOCUMENT_TYPE) : type(INVALID_TYPE));
  });
}
API SequenceType* StaticContext_getCollectionType(StaticContext* p, Str uri) {
  return guard([&] {
    Engine& e = engineOf(sctxOf(p).engine);
    return seq(e.collections.count(in(uri)) ? type(ANY_NODE_TYPE, QUANT_STAR) : type(INVALID_TYPE));
  });
}

API ZorbaConstants* new_ZorbaConstants() { return guard([] { return new ZorbaConstants(); }); }
API void delete_ZorbaConstants(ZorbaConstants* p) { guard([&] { delete p; }); }

// ---- SequenceType and TypeIdentifier --------------------------------------------------------
static bool nodeTest(int kind) {
  return kind == ELEMENT_TYPE || kind == ATTRIBUTE_TYPE || kind == SCHEMA_ELEMENT_TYPE ||
         kind == SCHEMA_ATTRIBUTE_TYPE;
}

static std::shared_ptr<TypeData> named(int kind, Str nodeUri, Str nodeLocal,
                                       Str typeUri, Str typeLocal, int q) {
  auto t = type(kind, q);
  t->nodeUri = in(nodeUri), t->nodeLocal = in(nodeLocal), t->uri = in(typeUri), t->local = in(typeLocal);
  return t;
}

// Only the built-in atomic types of xs: are known.
static bool knownAtomic(const std::string& uri, const std::string& local) {
  static const std::string names =
      " anyAtomicType untypedAtomic string normalizedString token language NMTOKEN Name NCName ID"
      " IDREF ENTITY boolean decimal integer nonPositiveInteger negativeInteger long int short byte"
      " nonNegativeInteger unsignedLong unsignedInt unsignedShort unsignedByte positiveInteger"
      " float double duration dayTimeDuration yearMonthDuration dateTime date time gYearMonth"
      " gYear gMonthDay gDay gMonth hexBinary base64Binary anyURI QName NOTATION ";
  return uri == XS_NS && !local.empty() && names.find(" " + local + " ") != std::string::npos;
}

// A getter: t is the type.
#define GET(Class, R, Name, expr) \
  API R Class##_##Name(Class* p) { return guard([&]() -> R { TypeData& t = *self(p).t; return expr; }); }
// The types made from a kind and a quantifier alone, with and without the quantifier.
#define SIMPLE(Class, make, Name, kind) \
  API Class* Class##_create##Name##__SWIG_0(int q) { return guard([&] { return make(type(kind, q)); }); } \
  API Class* Class##_create##Name##__SWIG_1() { return guard([&] { return make(type(kind)); }); }

HANDLE(SequenceType, seq, t)
GET(SequenceType, int, getKind, t.kind)
GET(SequenceType, int, getQuantifier, t.quantifier)
GET(SequenceType, char*, getTypeUri, out(nodeTest(t.kind) ? "" : t.uri))
GET(SequenceType, char*, getTypeLocalName, out(nodeTest(t.kind) ? "" : t.local))
GET(SequenceType, char*, getContentTypeUri, out(nodeTest(t.kind) ? t.uri : ""))
GET(SequenceType, char*, getContentTypeLocalName, out(nodeTest(t.kind) ? t.local : ""))
GET(SequenceType, char*, getNodeUri, out(t.nodeUri))
GET(SequenceType, char*, getNodeLocalName, out(t.nodeLocal))
GET(SequenceType, BOOL, isWildcard, (t.kind == ELEMENT_TYPE || t.kind == ATTRIBUTE_TYPE) && t.nodeLocal.empty())
GET(SequenceType, BOOL, isSchemaTest, t.kind == SCHEMA_ELEMENT_TYPE || t.kind == SCHEMA_ATTRIBUTE_TYPE)

API SequenceType* SequenceType_createEmptyType() { return guard([] { return seq(type(EMPTY_TYPE)); }); }
SIMPLE(SequenceType, seq, ItemType, ITEM_TYPE)
SIMPLE(SequenceType, seq, StructuredItemType, STRUCTURED_ITEM_TYPE)
SIMPLE(SequenceType, seq, AnyNodeType, ANY_NODE_TYPE)
SIMPLE(SequenceType, seq, PIType, PI_TYPE)
SIMPLE(SequenceType, seq, TextType, TEXT_TYPE)
SIMPLE(SequenceType, seq, CommentType, COMMENT_TYPE)
SIMPLE(SequenceType, seq, NamespaceType, NAMESPACE_TYPE)
SIMPLE(SequenceType, seq, JSONItemType, JSON_ITEM_TYPE)
SIMPLE(SequenceType, seq, JSONObjectType, JSON_OBJECT_TYPE)
SIMPLE(SequenceType, seq, JSONArrayType, JSON_ARRAY_TYPE)

// Each create…Type with a quantifier (SWIG_0) and without one (SWIG_1: exactly one); q is the
// quantifier.
#define UNPACK(...) __VA_ARGS__
#define BOTH(Class, Name, params, args, ...) \
  API Class* Class##_create##Name##__SWIG_0(UNPACK params, int q) { return guard([&] { return __VA_ARGS__; }); } \
  API Class* Class##_create##Name##__SWIG_1 params { return Class##_create##Name##__SWIG_0(UNPACK args, QUANT_ONE); }

// A type the context does not know gives the invalid kind.
static SequenceType* atomicType(StaticContext* sc, Str uri, Str local, int q) {
  sctxOf(sc);
  if (!knownAtomic(in(uri), in(local))) return seq(type(INVALID_TYPE));
  return seq(named(ATOMIC_OR_UNION_TYPE, nullptr, nullptr, uri, local, q));
}
static SequenceType* documentType(SequenceType* content, int q) {
  auto t = type(DOCUMENT_TYPE, q);
  if (content) t->content = content->t;  // none: any document node
  return seq(t);
}
// Element and attribute tests: node name and content type name. Without a name: a wildcard.
static SequenceType* test(StaticContext* sc, int kind, Str uri, Str local, Str typeUri, Str typeLocal,
                          int q, bool nillable = false) {
  sctxOf(sc);
  auto t = named(kind, uri, local, typeUri, typeLocal, q);
  t->nillable = nillable;
  return seq(t);
}
BOTH(SequenceType, AtomicOrUnionType, (StaticContext* sc, Str u, Str l), (sc, u, l), atomicType(sc, u, l, q))
BOTH(SequenceType, DocumentType, (SequenceType* content), (content), documentType(content, q))
BOTH(SequenceType, ElementType, (StaticContext* sc, Str u, Str l, Str tu, Str tl, BOOL n), (sc, u, l, tu, tl, n),
     test(sc, ELEMENT_TYPE, u, l, tu, tl, q, n))
BOTH(SequenceType, AttributeType, (StaticContext* sc, Str u, Str l, Str tu, Str tl), (sc, u, l, tu, tl),
     test(sc, ATTRIBUTE_TYPE, u, l, tu, tl, q))
BOTH(SequenceType, SchemaElementType, (StaticContext* sc, Str u, Str l), (sc, u, l),
     test(sc, SCHEMA_ELEMENT_TYPE, u, l, nullptr, nullptr, q))
BOTH(SequenceType, SchemaAttributeType, (StaticContext* sc, Str u, Str l), (sc, u, l),
     test(sc, SCHEMA_ATTRIBUTE_TYPE, u, l, nullptr, nullptr, q))

static TypeIdentifier* ident(std::shared_ptr<TypeData> t) { return new TypeIdentifier{std::move(t)}; }

// An element or attribute type is named by its node name, a named type by its type name.
HANDLE(TypeIdentifier, ident, t)
GET(TypeIdentifier, int, getKind, t.kind)
GET(TypeIdentifier, int, getQuantifier, t.quantifier)
GET(TypeIdentifier, char*, getUri, out(nodeTest(t.kind) ? t.nodeUri : t.uri))
GET(TypeIdentifier, char*, getLocalName, out(nodeTest(t.kind) ? t.nodeLocal : t.local))
GET(TypeIdentifier, BOOL, isUriWildcard, t.uriWildcard)
GET(TypeIdentifier, BOOL, isLocalNameWildcard, t.localWildcard)
GET(TypeIdentifier, TypeIdentifier*, getContentType, t.content ? ident(t.content) : nullptr)

API TypeIdentifier* TypeIdentifier_createEmptyType() { return guard([] { return ident(type(EMPTY_TYPE)); }); }
API TypeIdentifier* TypeIdentifier_createDocumentType() { return guard([] { return ident(type(DOCUMENT_TYPE)); }); }
SIMPLE(TypeIdentifier, ident, ItemType, ITEM_TYPE)
SIMPLE(TypeIdentifier, ident, AnyNodeType, ANY_NODE_TYPE)
SIMPLE(TypeIdentifier, ident, PIType, PI_TYPE)
SIMPLE(TypeIdentifier, ident, TextType, TEXT_TYPE)
SIMPLE(TypeIdentifier, ident, CommentType, COMMENT_TYPE)
#undef HANDLE
#undef GET
#undef SIMPLE
API int TypeIdentifier_getRefCount(TypeIdentifier* p) { return guard([&] { return (int)self(p).t.use_count(); }); }

static TypeIdentifier* nodeIdent(int kind, Str uri, BOOL uriWildcard, Str local, BOOL localWildcard,
                                 TypeIdentifier* content, int q) {
  auto t = named(kind, uri, local, nullptr, nullptr, q);
  t->uriWildcard = uriWildcard, t->localWildcard = localWildcard;
  if (content) t->content = content->t;
  return ident(t);
}
BOTH(TypeIdentifier, NamedType, (Str u, Str l), (u, l), ident(named(NAMED_TYPE, nullptr, nullptr, u, l, q)))
BOTH(TypeIdentifier, ElementType, (Str u, BOOL uw, Str l, BOOL lw, TypeIdentifier* c), (u, uw, l, lw, c),
     nodeIdent(ELEMENT_TYPE, u, uw, l, lw, c, q))
BOTH(TypeIdentifier, AttributeType, (Str u, BOOL uw, Str l, BOOL lw, TypeIdentifier* c), (u, uw, l, lw, c),
     nodeIdent(ATTRIBUTE_TYPE, u, uw, l, lw, c, q))
#undef BOTH
#undef UNPACK
