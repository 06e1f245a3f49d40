// Part of the stand-in for the native engine library (see zorba_api.h and README.md).
// Engine and queries: errors and their callback, store and engine, the prolog reader, compiling
// and evaluating queries with libxml2's XPath engine, iterators, dynamic context, plans.
#include "zorba_api.h"

#include <cstdio>

const char* const XS_NS = "http://www.w3.org/2001/XMLSchema";
const char* const FN_NS = "http://www.w3.org/2005/xpath-functions";

// ---- errors ---------------------------------------------------------------------------------
static void (*errorCallback)(const char*) = nullptr;

API void SWIGRegisterErrorCallback(void (*callback)(const char*)) { errorCallback = callback; }

static void toCallback(const ZorbaException& e) {
  std::string message = e.code.code + ": " + e.description;
  if (errorCallback) errorCallback(message.c_str());
  else fprintf(stderr, "%s\n", message.c_str());
}

static const char* baseName(const char* file) {
  const char* slash = strrchr(file, '/');
  return slash ? slash + 1 : file;
}

void fail(const std::string& code, const std::string& description, const char* file, unsigned line) {
  auto e = std::make_shared<ZorbaException>();
  e->code.code = code;
  e->description = description;
  e->file = baseName(file);
  e->fileLine = line;
  throw Failure{e};
}

void failQuery(const std::string& code, const std::string& description, unsigned queryLine,
               unsigned queryColumn, const std::string& queryURI, const char* file, unsigned line) {
  auto e = std::make_shared<XQueryException>();
  e->code.code = code;
  e->description = description;
  e->file = baseName(file);
  e->fileLine = line;
  e->line = queryLine;
  e->column = queryColumn;
  e->queryURI = queryURI;
  throw Failure{e};
}

void DiagnosticHandler::error(ZorbaException& e) {
  if (onError) onError(&e, dynamic_cast<XQueryException*>(&e) != nullptr);
  else toCallback(e);
}

void report(const Failure& f, DiagnosticHandler* handler) {
  if (handler) {
    handler->received.push_back(f.ex);
    handler->error(*f.ex);
  } else toCallback(*f.ex);
}

static void ignore(void*, const char*, ...) {}

XmlErrors::XmlErrors()
    : previousContext(xmlStructuredErrorContext), previousGenericContext(xmlGenericErrorContext),
      previousHandler(xmlStructuredError), previousGeneric(xmlGenericError) {
  xmlSetStructuredErrorFunc(this, onError);
  xmlSetGenericErrorFunc(nullptr, ignore);  // libxml2's plain messages repeat the structured ones
}
XmlErrors::~XmlErrors() {
  xmlSetStructuredErrorFunc(previousContext, previousHandler);
  xmlSetGenericErrorFunc(previousGenericContext, previousGeneric);
}

void XmlErrors::onError(void* self, xmlErrorPtr e) {
  auto* errors = static_cast<XmlErrors*>(self);
  if (!errors->message.empty() || !e) return;  // the first error is the one that counts
  errors->message = e->message ? e->message : "error";
  while (!errors->message.empty() && errors->message.back() == '\n') errors->message.pop_back();
  errors->code = e->domain == XML_FROM_XPATH ? e->code - XML_XPATH_EXPRESSION_OK : e->code;
  errors->line = e->line;
  errors->column = e->domain == XML_FROM_XPATH ? e->int1 : e->int2;
}

API void delete_ZorbaException(ZorbaException* e) { delete e; }
API char* ZorbaException_getDescription(ZorbaException* e) {
  return guard([&] { return out(self(e).description); });
}
API Error* ZorbaException_getErrorCode(ZorbaException* e) { return guard([&] { return &self(e).code; }); }
API unsigned ZorbaException_getFileLineNumber(ZorbaException* e) {
  return guard([&] { return self(e).fileLine; });
}
API char* ZorbaException_getFileName(ZorbaException* e) { return guard([&] { return out(self(e).file); }); }
API char* ZorbaException_getErrorCodeAsString(Error* code) {
  return guard([&] { return out(self(code).code); });
}
API ZorbaException* XQueryException_SWIGUpcast(XQueryException* e) { return e; }
API void delete_XQueryException(XQueryException* e) { delete e; }
API unsigned XQueryException_getColumnBegin(XQueryException* e) { return guard([&] { return self(e).column; }); }
API unsigned XQueryException_getLineBegin(XQueryException* e) { return guard([&] { return self(e).line; }); }
API char* XQueryException_getQueryURI(XQueryException* e) { return guard([&] { return out(self(e).queryURI); }); }

API DiagnosticHandler* new_DiagnosticHandler() { return new DiagnosticHandler(); }
API void delete_DiagnosticHandler(DiagnosticHandler* h) { delete h; }
API void DiagnosticHandler_director_connect(DiagnosticHandler* h, void (*onError)(ZorbaException*, BOOL)) {
  guard([&] { self(h).onError = onError; });
}
API void DiagnosticHandler_error(DiagnosticHandler* h, ZorbaException* e) {
  guard([&] { self(h).error(self(e)); });
}
API void DiagnosticHandler_errorSwigExplicitDiagnosticHandler(DiagnosticHandler* h, ZorbaException* e) {
  guard([&] { self(h); toCallback(self(e)); });
}

API CompilerHints* new_CompilerHints() { return new CompilerHints(); }
API void delete_CompilerHints(CompilerHints* h) { delete h; }

// ---- store and engine -----------------------------------------------------------------------
Engine& engineOf(const std::shared_ptr<Engine>& e) {
  if (!e || e->down) fail(API_NULL, "the engine is shut down");
  return *e;
}

static std::shared_ptr<StoreState> theStore;

API Store* InMemoryStore_SWIGUpcast(InMemoryStore* s) { return s; }
API void delete_InMemoryStore(InMemoryStore* s) { delete s; }
API void delete_Store(Store* s) { delete s; }
API void* Store_getStore(Store* s) { return guard([&] { return self(s).getStore(); }); }
API void* InMemoryStore_getStore(InMemoryStore* s) { return guard([&] { return self(s).getStore(); }); }
API InMemoryStore* new_InMemoryStore__SWIG_0() {
  return guard([&] { return new InMemoryStore(std::make_shared<StoreState>()); });
}
API InMemoryStore* new_InMemoryStore__SWIG_1(InMemoryStore* other) {
  return guard([&] { return new InMemoryStore(self(other).s); });
}
API InMemoryStore* new_InMemoryStore__SWIG_2(void* state) {
  return guard([&] {
    return new InMemoryStore(self(static_cast<StoreState*>(state)).shared_from_this());
  });
}
API InMemoryStore* InMemoryStore_opEquals(InMemoryStore* s, InMemoryStore* other) {
  return guard([&] {
    self(s).s = self(other).s;
    return s;
  });
}
API InMemoryStore* InMemoryStore_getInstance() {
  return guard([&] {
    if (!theStore || theStore->down) theStore = std::make_shared<StoreState>();
    return new InMemoryStore(theStore);
  });
}
API void InMemoryStore_shutdown(InMemoryStore* s) {
  guard([&] {
    StoreState& state = *self(s).s;
    state.down = true;
    if (state.zorba) state.zorba->e->down = true;
  });
}

API Zorba* Zorba_getInstance(Store* store) {
  return guard([&] {
    auto* s = dynamic_cast<InMemoryStore*>(&self(store));
    if (!s || s->s->down) fail(API_NULL, "the store is shut down");
    if (!s->s->zorba || s->s->zorba->e->down) s->s->zorba = new Zorba{std::make_shared<Engine>()};
    return s->s->zorba;
  });
}
API Zorba* new_Zorba__SWIG_0() { return guard([&] { return new Zorba{std::make_shared<Engine>()}; }); }
API Zorba* new_Zorba__SWIG_1(Zorba* z) { return guard([&] { return new Zorba{self(z).e}; }); }
API void delete_Zorba(Zorba* z) { delete z; }
API void Zorba_shutdown(Zorba* z) { guard([&] { engineOf(self(z).e).down = true; }); }
API char* Zorba_getVersion(Zorba* z) {
  return guard([&] {
    engineOf(self(z).e);
    return out(std::to_string(VERSION_MAJOR) + "." + std::to_string(VERSION_MINOR) + "." +
               std::to_string(VERSION_PATCH));
  });
}
API int Zorba_getMajorVersion(Zorba* z) { return guard([&] { engineOf(self(z).e); return VERSION_MAJOR; }); }
API int Zorba_getMinorVersion(Zorba* z) { return guard([&] { engineOf(self(z).e); return VERSION_MINOR; }); }
API int Zorba_getPatchVersion(Zorba* z) { return guard([&] { engineOf(self(z).e); return VERSION_PATCH; }); }
API BOOL Zorba_isXQueryXSupported(Zorba* z) { return guard([&] { engineOf(self(z).e); return 0u; }); }
API StaticContext* Zorba_createStaticContext(Zorba* z) {
  return guard([&] { return new StaticContext{newSctx(self(z).e)}; });
}
API XmlDataManager* Zorba_getXmlDataManager(Zorba* z) {
  return guard([&] { engineOf(self(z).e); return new XmlDataManager{z->e}; });
}
API ItemFactory* Zorba_getItemFactory(Zorba* z) {
  return guard([&] { engineOf(self(z).e); return new ItemFactory{z->e}; });
}

// ---- the prolog -----------------------------------------------------------------------------
static void lineColumn(const std::string& text, size_t offset, unsigned& line, unsigned& column) {
  line = 1;
  column = 1;
  for (size_t i = 0; i < offset && i < text.size(); i++) {
    if (text[i] == '\n') { line++; column = 1; }
    else if ((text[i] & 0xC0) != 0x80) column++;  // characters, not UTF-8's continuation bytes
  }
}

[[noreturn]] static void syntaxError(const std::string& text, size_t at, const std::string& what) {
  unsigned line, column;
  lineColumn(text, at, line, column);
  failQuery("XPST0003", what, line, column, "");
}

QName resolveQName(const SctxData& c, const std::string& lexical) {
  QName name;
  size_t colon = lexical.find(':');
  name.local = colon == std::string::npos ? lexical : lexical.substr(colon + 1);
  if (colon != std::string::npos) {
    name.prefix = lexical.substr(0, colon);
    auto ns = c.namespaces.find(name.prefix);
    if (ns == c.namespaces.end()) fail("XPST0081", "undeclared prefix " + name.prefix);
    name.uri = ns->second;
  }
  if (xmlValidateNCName(BAD_CAST name.local.c_str(), 0) != 0) fail("XPST0003", "invalid name " + lexical);
  return name;
}

namespace {
// Reads the tokens of one prolog declaration.
struct Reader {
  const std::string& t;
  size_t i;
  void space() {
    for (;;) {
      while (i < t.size() && isspace((unsigned char)t[i])) i++;
      if (t.compare(i, 2, "(:") != 0) return;
      size_t end = t.find(":)", i + 2);
      if (end == std::string::npos) syntaxError(t, i, "unterminated comment");
      i = end + 2;
    }
  }
  std::string name() {  // a word or a QName
    space();
    size_t start = i;
    while (i < t.size() && (isalnum((unsigned char)t[i]) || strchr("_-.:", t[i]) || (unsigned char)t[i] >= 0x80)) i++;
    return t.substr(start, i - start);
  }
  void expect(char ch) {
    space();
    if (i >= t.size() || t[i] != ch) syntaxError(t, i, std::string("expected '") + ch + "'");
    i++;
  }
  std::string literal() {
    space();
    if (i >= t.size() || (t[i] != '"' && t[i] != '\'')) syntaxError(t, i, "expected a string literal");
    char quote = t[i++];
    std::string value;
    for (;; i++) {
      if (i >= t.size()) syntaxError(t, i, "unterminated string literal");
      if (t[i] == quote) {
        if (i + 1 < t.size() && t[i + 1] == quote) { value += quote; i++; continue; }
        i++;
        return value;
      }
      value += t[i];
    }
  }
  void skipToEnd() {  // the rest of a declaration, strings included
    for (space(); i < t.size() && t[i] != ';'; space()) {
      if (t[i] == '"' || t[i] == '\'') literal();
      else i++;
    }
    expect(';');
  }
};
}  // namespace

static const std::map<std::string, std::set<std::string>> PROLOG = {
    {"declare", {"namespace", "variable", "option", "collection", "index", "function", "default",
                 "boundary-space", "base-uri", "construction", "copy-namespaces", "ordering", "context",
                 "decimal-format", "updating"}},
    {"module", {"namespace"}},
    {"import", {"module", "schema"}},
    {"xquery", {"version", "encoding"}}};

size_t applyProlog(SctxData& c, const std::string& text) {
  Reader r{text, 0};
  for (;;) {
    r.space();
    size_t start = r.i;
    auto words = PROLOG.find(r.name());  // a declaration starts with two of the prolog's words
    if (words == PROLOG.end()) return start;
    std::string word = words->first, kind = r.name();
    if (!words->second.count(kind)) return start;
    if (word != "declare") syntaxError(text, start, "unsupported prolog declaration: " + word + " " + kind);
    try {
      if (kind == "namespace") {
        std::string prefix = r.name();
        r.expect('=');
        c.namespaces[prefix] = r.literal();
        r.expect(';');
      } else if (kind == "variable") {
        r.expect('$');
        QName name = resolveQName(c, r.name());
        std::string next = r.name();
        if (next == "as")  // the type is read over, not kept
          while (r.i < text.size() && text[r.i] != ';' && (next = r.name()) != "external")
            if (next.empty()) r.i++;
        if (next != "external") syntaxError(text, r.i, "only external variables can be declared");
        r.expect(';');
        c.externalVariables.push_back(name);
      } else if (kind == "option") {
        QName name = resolveQName(c, r.name());
        c.options[name.key()] = r.literal();
        r.expect(';');
      } else if (kind == "collection" || kind == "index") {
        QName name = resolveQName(c, r.name());
        r.skipToEnd();
        (kind == "index" ? c.declaredIndexes : c.declaredCollections).push_back(name);
      } else {
        syntaxError(text, start, "unsupported prolog declaration: declare " + kind);
      }
    } catch (const Failure& f) {
      if (dynamic_cast<XQueryException*>(f.ex.get())) throw;
      unsigned line, column;
      lineColumn(text, start, line, column);
      failQuery(f.ex->code.code, f.ex->description, line, column, "");
    }
  }
}

// ---- compiling and evaluating ---------------------------------------------------------------
QueryData::~QueryData() {
  if (comp) xmlXPathFreeCompExpr(comp);
}

// The XQuery code for a libxml2 XPath error.
static const char* xpathCode(int error, bool compiling) {
  switch (error) {
    case XPATH_UNDEF_VARIABLE_ERROR: return "XPST0008";
    case XPATH_UNKNOWN_FUNC_ERROR:
    case XPATH_INVALID_ARITY: return "XPST0017";
    case XPATH_UNDEF_PREFIX_ERROR: return "XPST0081";
    case XPATH_INVALID_TYPE:
    case XPATH_INVALID_OPERAND: return "XPTY0004";
    default: return compiling ? "XPST0003" : "FOER0000";
  }
}

namespace {
struct Evaluation {
  const SctxData* sctx;
  std::map<std::string, std::shared_ptr<Doc>> documents;  // by URI, loaded by doc() once a run
  std::shared_ptr<Failure> failure;
};
thread_local Evaluation* evaluation = nullptr;
}  // namespace

static void docFunction(xmlXPathParserContextPtr ctxt, int nargs) {
  CHECK_ARITY(1);
  xmlChar* uri = xmlXPathPopString(ctxt);
  try {
    std::string key = uri ? (const char*)uri : "";
    auto& doc = evaluation->documents[key];
    if (!doc) doc = loadDocument(*evaluation->sctx, key);
    valuePush(ctxt, xmlXPathNewNodeSet((xmlNodePtr)doc->doc));
  } catch (const Failure& f) {
    evaluation->failure = std::make_shared<Failure>(f);
    ctxt->error = XPATH_INVALID_OPERAND;
  }
  xmlFree(uri);
}

// A libxml2 XPath context with the static context's namespaces and functions.
static xmlXPathContextPtr newContext(const SctxData& c) {
  xmlXPathContextPtr ctx = xmlXPathNewContext(nullptr);
  for (auto& ns : c.namespaces) xmlXPathRegisterNs(ctx, BAD_CAST ns.first.c_str(), BAD_CAST ns.second.c_str());
  xmlXPathRegisterFunc(ctx, BAD_CAST "doc", docFunction);
  for (auto& key : c.disabledFunctions) {
    size_t close = key.find('}'), hash = key.rfind('#');
    std::string uri = key.substr(1, close - 1), local = key.substr(close + 1, hash - close - 1);
    if (uri == FN_NS || uri.empty()) xmlXPathRegisterFunc(ctx, BAD_CAST local.c_str(), nullptr);
  }
  return ctx;
}

void compileQuery(QueryData& q, const std::string& text, const std::shared_ptr<SctxData>& base) {
  engineOf(q.engine);
  q.sctx = std::make_shared<SctxData>(base ? *base : *newSctx(q.engine));
  q.text = text;
  q.bodyOffset = applyProlog(*q.sctx, text);
  std::string body = text.substr(q.bodyOffset);
  if (body.find_first_not_of(" \t\r\n") == std::string::npos) syntaxError(text, text.size(), "the query has no body");
  xmlXPathContextPtr ctx = newContext(*q.sctx);
  XmlErrors errors;
  xmlXPathCompExprPtr comp = xmlXPathCtxtCompile(ctx, BAD_CAST body.c_str());
  xmlXPathFreeContext(ctx);
  if (!comp) {
    unsigned line, column;
    lineColumn(text, q.bodyOffset + errors.column, line, column);
    failQuery(xpathCode(errors.code, true), errors.message, line, column, "");
  }
  if (q.comp) xmlXPathFreeCompExpr(q.comp);
  q.comp = comp;
  q.compiled = true;
}

static xmlXPathObjectPtr toXPath(const Value& v) {
  if (v.kind == Kind::Node) return xmlXPathNewNodeSet(v.node);
  if (v.kind == Kind::Atomic && v.type == "boolean") return xmlXPathNewBoolean(v.text == "true");
  if (numeric(v)) return xmlXPathNewFloat(strtod(v.text.c_str(), nullptr));
  return xmlXPathNewString(BAD_CAST stringValue(v).c_str());
}

std::vector<Item> evaluate(QueryData& q) {
  if (!q.compiled) fail(API_STATE, "the query is not compiled");
  engineOf(q.engine);
  for (auto& name : q.sctx->externalVariables)
    if (!q.variables.count(name.key())) fail("XPDY0002", "no value for the external variable $" + name.lexical());
  Evaluation state{q.sctx.get(), {}, nullptr};
  xmlXPathContextPtr ctx = newContext(*q.sctx);
  if (q.contextItem.v && q.contextItem.v->kind == Kind::Node) {  // an atomic one is as none
    ctx->node = q.contextItem.v->node;
    ctx->doc = ctx->node->doc;
  }
  for (auto& var : q.variables) {
    size_t close = var.first.find('}');
    std::string uri = var.first.substr(1, close - 1), local = var.first.substr(close + 1);
    xmlXPathRegisterVariableNS(ctx, BAD_CAST local.c_str(), uri.empty() ? nullptr : BAD_CAST uri.c_str(),
                               toXPath(*var.second.v));
  }
  XmlErrors errors;
  evaluation = &state;
  xmlXPathObjectPtr result = xmlXPathCompiledEval(q.comp, ctx);
  evaluation = nullptr;
  xmlXPathFreeContext(ctx);
  if (state.failure) {
    if (result) xmlXPathFreeObject(result);
    throw *state.failure;
  }
  if (!result) {
    unsigned line, column;
    lineColumn(q.text, q.bodyOffset + errors.column, line, column);
    failQuery(xpathCode(errors.code, false), errors.message, line, column, "");
  }
  std::vector<Item> items;
  switch (result->type) {
    case XPATH_NODESET:
      for (int i = 0; result->nodesetval && i < result->nodesetval->nodeNr; i++) {
        xmlNodePtr node = result->nodesetval->nodeTab[i];
        if (node->type != XML_NAMESPACE_DECL) items.push_back(Item{nodeValue(node)});
      }
      break;
    case XPATH_NUMBER: items.push_back(Item{atomic("double", formatDouble(result->floatval))}); break;
    case XPATH_STRING: items.push_back(Item{atomic("string", (const char*)result->stringval)}); break;
    case XPATH_BOOLEAN: items.push_back(Item{atomic("boolean", result->boolval ? "true" : "false")}); break;
    default: break;
  }
  xmlXPathFreeObject(result);
  return items;
}

std::shared_ptr<Doc> parseDocument(const std::string& xml, const std::string& baseURI) {
  XmlErrors errors;
  xmlDocPtr doc = xmlReadMemory(xml.data(), (int)xml.size(), baseURI.empty() ? nullptr : baseURI.c_str(),
                                nullptr, XML_PARSE_NONET | XML_PARSE_NOENT | XML_PARSE_NOCDATA);
  if (!doc)
    fail("FODC0006", "line " + std::to_string(errors.line) + ", column " + std::to_string(errors.column) +
                         ": " + errors.message);
  return std::make_shared<Doc>(doc);
}

// ---- queries --------------------------------------------------------------------------------
static QueryData& query(XQuery* x) {
  if (!self(x).q) fail(API_NULL, "the query is destroyed");
  return *x->q;
}
static DiagnosticHandler* handlerOf(XQuery* x) { return x && x->q ? x->q->handler : nullptr; }

static XQuery* compileWith(Zorba* z, const char* text, StaticContext* sc, DiagnosticHandler* handler) {
  auto q = std::make_shared<QueryData>();
  q->engine = self(z).e;
  q->handler = handler;
  guard(handler, [&] {
    std::shared_ptr<SctxData> base;
    if (sc) { sctxOf(sc); base = sc->c; }
    compileQuery(*q, in(text), base);
  });
  return new XQuery{q};
}

// Without a handler an error makes the call throw, so no query comes back.
API XQuery* Zorba_compileQuery__SWIG_0(Zorba* z, const char* text) {
  return guard([&] { return compileWith(z, text, nullptr, nullptr); });
}
API XQuery* Zorba_compileQuery__SWIG_1(Zorba* z, const char* text, StaticContext* sc) {
  return guard([&] { return compileWith(z, text, sc, nullptr); });
}
API XQuery* Zorba_compileQuery__SWIG_2(Zorba* z, const char* text, DiagnosticHandler* h) {
  return guard([&] { return compileWith(z, text, nullptr, h); });
}
API XQuery* Zorba_compileQuery__SWIG_3(Zorba* z, const char* text, StaticContext* sc, DiagnosticHandler* h) {
  return guard([&] { return compileWith(z, text, sc, h); });
}
API XQuery* Zorba_compileQuery__SWIG_4(Zorba* z, const char* text, CompilerHints*, DiagnosticHandler* h) {
  return guard([&] { return compileWith(z, text, nullptr, h); });
}
API XQuery* Zorba_createQuery(Zorba* z) {
  return guard([&] {
    auto q = std::make_shared<QueryData>();
    q->engine = self(z).e;
    engineOf(q->engine);
    return new XQuery{q};
  });
}

API XQuery* new_XQuery__SWIG_0() { return new XQuery{std::make_shared<QueryData>()}; }
API XQuery* new_XQuery__SWIG_1(XQuery* x) { return guard([&] { return new XQuery{self(x).q}; }); }
API XQuery* new_XQuery__SWIG_2(XQuery* x) { return guard([&] { return new XQuery{self(x).q}; }); }
API void delete_XQuery(XQuery* x) { delete x; }
API void XQuery_destroy(XQuery* x) { guard(handlerOf(x), [&] { query(x); x->q.reset(); }); }

API void XQuery_compile__SWIG_0(XQuery* x, const char* text) {
  guard(handlerOf(x), [&] { compileQuery(query(x), in(text), nullptr); });
}
API void XQuery_compile__SWIG_1(XQuery* x, const char* text, StaticContext* sc) {
  guard(handlerOf(x), [&] {
    sctxOf(sc);
    compileQuery(query(x), in(text), sc->c);
  });
}
API char* XQuery_execute__SWIG_0(XQuery* x) {
  return guard(handlerOf(x), [&] { return out(serialize(evaluate(query(x)), SerializationOptions())); });
}
API char* XQuery_execute__SWIG_3(XQuery* x, SerializationOptions* options) {
  return guard(handlerOf(x), [&] {
    return out(serialize(evaluate(query(x)), options ? *options : SerializationOptions()));
  });
}
API Iterator* XQuery_iterator(XQuery* x) {
  return guard(handlerOf(x), [&] {
    std::shared_ptr<QueryData> q = x->q;
    query(x);
    auto* it = new Iterator();
    it->source = [q] { return evaluate(*q); };
    it->handler = q->handler;
    return it;
  });
}

static QueryData& compiled(XQuery* x) {
  QueryData& q = query(x);
  if (!q.compiled) fail(API_STATE, "the query is not compiled");
  return q;
}

API DynamicContext* XQuery_getDynamicContext(XQuery* x) {
  return guard(handlerOf(x), [&] { compiled(x); return new DynamicContext{x->q}; });
}
API StaticContext* XQuery_getStaticContext(XQuery* x) {
  return guard(handlerOf(x), [&] { return new StaticContext{compiled(x).sctx}; });
}
API void XQuery_getExternalVariables(XQuery* x, Iterator* vars) {
  guard(handlerOf(x), [&] {
    std::vector<Item> names;
    for (auto& name : compiled(x).sctx->externalVariables) names.push_back(Item{qnameValue(name)});
    self(vars) = Iterator();
    vars->items = names;
  });
}

// The plan: libxml2's dump of the compiled expression, one operation a line, indented by depth.
static std::vector<std::pair<size_t, std::string>> planOf(QueryData& q) {
  char* text = nullptr;
  size_t size = 0;
  FILE* f = open_memstream(&text, &size);
  xmlXPathDebugDumpCompExpr(f, q.comp, 0);
  fclose(f);
  std::vector<std::pair<size_t, std::string>> ops;
  std::string dump(text, size);
  free(text);
  size_t leaf = std::string::npos;  // the depth of a value or variable: lines under it are no operands
  for (size_t start = 0, end; start < dump.size(); start = end + 1) {
    end = dump.find('\n', start);
    if (end == std::string::npos) end = dump.size();
    std::string line = dump.substr(start, end - start);
    size_t indent = line.find_first_not_of(' ');
    if (indent == std::string::npos || line.compare(indent, 8, "Compiled") == 0) continue;
    if (leaf != std::string::npos && indent / 2 > leaf) continue;
    bool value = line.compare(indent, 5, "ELEM ") == 0 || line.compare(indent, 9, "VARIABLE ") == 0;
    leaf = value ? indent / 2 : std::string::npos;
    size_t last = line.find_last_not_of(' ');
    ops.push_back({indent / 2, line.substr(indent, last - indent + 1)});
  }
  return ops;
}

static std::string escaped(const std::string& s, bool dot) {
  std::string r;
  for (char ch : s) {
    if (dot && (ch == '"' || ch == '\\')) r += '\\';
    if (!dot && ch == '<') r += "&lt;";
    else if (!dot && ch == '&') r += "&amp;";
    else if (!dot && ch == '"') r += "&quot;";
    else r += ch;
  }
  return r;
}

API char* XQuery_printPlanAsXML(XQuery* x) {
  return guard(handlerOf(x), [&] {
    std::string xml = "<plan>";
    std::vector<size_t> open;
    for (auto& op : planOf(compiled(x))) {
      for (; !open.empty() && open.back() >= op.first; open.pop_back()) xml += "</op>";
      xml += "<op name=\"" + escaped(op.second, false) + "\">";
      open.push_back(op.first);
    }
    for (; !open.empty(); open.pop_back()) xml += "</op>";
    return out(xml + "</plan>");
  });
}
API char* XQuery_printPlanAsDOT(XQuery* x) {
  return guard(handlerOf(x), [&] {
    std::string dot = "digraph plan {\n";
    std::vector<std::pair<size_t, size_t>> parents;  // depth, node number
    size_t n = 0;
    for (auto& op : planOf(compiled(x))) {
      while (!parents.empty() && parents.back().first >= op.first) parents.pop_back();
      dot += "  n" + std::to_string(n) + " [label=\"" + escaped(op.second, true) + "\"];\n";
      if (!parents.empty()) dot += "  n" + std::to_string(parents.back().second) + " -> n" + std::to_string(n) + ";\n";
      parents.push_back({op.first, n++});
    }
    return out(dot + "}\n");
  });
}

// ---- iterators and the dynamic context ------------------------------------------------------
API Iterator* new_Iterator() { return new Iterator(); }
API void delete_Iterator(Iterator* it) { delete it; }
API void Iterator_open(Iterator* it) {
  guard(it ? it->handler : nullptr, [&] {
    if (self(it).source) it->items = it->source();
    it->pos = 0;
    it->opened = true;
  });
}
API BOOL Iterator_next(Iterator* it, Item* item) {
  return guard(it ? it->handler : nullptr, [&] {
    if (!self(it).opened) fail(API_STATE, "the iterator is not open");
    if (it->pos >= it->items.size()) return 0u;
    self(item).v = it->items[it->pos++].v;
    return 1u;
  });
}
API void Iterator_close(Iterator* it) { guard([&] { self(it).opened = false; }); }

API void delete_DynamicContext(DynamicContext* d) { delete d; }
API BOOL DynamicContext_setVariable(DynamicContext* d, const char* name, Item* item) {
  return guard([&] {
    QueryData& q = *self(d).q;
    value(item);
    q.variables[resolveQName(*q.sctx, in(name)).key()] = Item{item->v};
    return 1u;
  });
}
API BOOL DynamicContext_setContextItem(DynamicContext* d, Item* item) {
  return guard([&] {
    value(item);
    self(d).q->contextItem = Item{item->v};
    return 1u;
  });
}
