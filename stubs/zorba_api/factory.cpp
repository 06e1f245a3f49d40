// Part of the stand-in for the native engine library (see zorba_api.h and README.md).
// The item factory: atomic values checked against their XML Schema 1.1 types and written in
// canonical form, nodes built into libxml2 documents, JSON items.
#include "zorba_api.h"

#include <libxml/uri.h>

#include <cmath>
#include <cstdarg>
#include <istream>
#include <iterator>
#include <regex>

typedef const char* Str;

namespace {

[[noreturn]] void bad(const std::string& type, const std::string& text) {
  fail("FORG0001", "invalid value for xs:" + type + ": \"" + text + "\"");
}

std::string trim(const std::string& s) {
  size_t b = s.find_first_not_of(" \t\r\n"), e = s.find_last_not_of(" \t\r\n");
  return b == std::string::npos ? "" : s.substr(b, e - b + 1);
}

std::string format(Str f, ...) {
  char buf[128];
  va_list a;
  va_start(a, f);
  vsnprintf(buf, sizeof buf, f, a);
  va_end(a);
  return buf;
}

bool matches(const std::string& s, Str pattern) { return std::regex_match(s, std::regex(pattern)); }

// ---- numbers --------------------------------------------------------------------------------
// Canonical decimal: no '+', no leading zeros, no trailing fraction zeros, no bare '.'.
std::string decimalText(std::string s) {
  bool neg = s[0] == '-';
  if (s[0] == '-' || s[0] == '+') s.erase(0, 1);
  size_t dot = std::min(s.find('.'), s.size());
  std::string whole = s.substr(0, dot), frac = dot < s.size() ? s.substr(dot + 1) : "";
  whole.erase(0, std::min(whole.find_first_not_of('0'), whole.size()));
  frac.erase(frac.find_last_not_of('0') + 1);
  std::string r = (whole.empty() ? "0" : whole) + (frac.empty() ? "" : "." + frac);
  return neg && r != "0" ? "-" + r : r;
}

int compare(const std::string& a, const std::string& b) {  // canonical integers
  bool na = a[0] == '-', nb = b[0] == '-';
  if (na != nb) return na ? -1 : 1;
  int c = a.size() != b.size() ? int(a.size()) - int(b.size()) : a.compare(b);
  return na ? -c : c;
}

// xs:integer and its subtypes with their bounds (empty: none).
const std::map<std::string, std::pair<std::string, std::string>> RANGES = {
    {"integer", {"", ""}},
    {"nonPositiveInteger", {"", "0"}},
    {"negativeInteger", {"", "-1"}},
    {"long", {"-9223372036854775808", "9223372036854775807"}},
    {"int", {"-2147483648", "2147483647"}},
    {"short", {"-32768", "32767"}},
    {"byte", {"-128", "127"}},
    {"nonNegativeInteger", {"0", ""}},
    {"unsignedLong", {"0", "18446744073709551615"}},
    {"unsignedInt", {"0", "4294967295"}},
    {"unsignedShort", {"0", "65535"}},
    {"unsignedByte", {"0", "255"}},
    {"positiveInteger", {"1", ""}}};

ValuePtr integer(const std::string& type, const std::string& text) {
  std::string s = trim(text);
  if (!matches(s, "[+-]?\\d+")) bad(type, text);
  s = decimalText(s);
  auto& r = RANGES.at(type);
  if ((!r.first.empty() && compare(s, r.first) < 0) ||
      (!r.second.empty() && compare(s, r.second) > 0))
    bad(type, text);
  return atomic(type, s);
}

ValuePtr decimal(const std::string& text) {
  std::string s = trim(text);
  if (!matches(s, "[+-]?(\\d+(\\.\\d*)?|\\.\\d+)")) bad("decimal", text);
  return atomic("decimal", decimalText(s));
}

// The shortest digits that read back as d, written without an exponent.
ValuePtr decimalFromDouble(double d) {
  if (!std::isfinite(d)) bad("decimal", formatDouble(d));
  return atomic("decimal", decimalText(plainNumber(d)));
}

ValuePtr floating(const std::string& type, const std::string& text) {
  std::string s = trim(text);
  if (!matches(s, "[+-]?(\\d+(\\.\\d*)?|\\.\\d+)([Ee][+-]?\\d+)?|[+-]?INF|NaN")) bad(type, text);
  double d = strtod(s.c_str(), nullptr);
  if (s.find("INF") == std::string::npos &&
      (std::isinf(d) || (type == "float" && std::isinf((float)d))))
    bad(type, text);
  return atomic(type, formatDouble(d, type == "float"));
}

// ---- dates, times, durations ----------------------------------------------------------------
int daysIn(long long y, long long m) {
  if (m == 2) return y % 4 == 0 && (y % 100 != 0 || y % 400 == 0) ? 29 : 28;
  return m == 4 || m == 6 || m == 9 || m == 11 ? 30 : 31;
}

// Reads a form laid out as fmt (Y year, M month, D day, h hour, m minute, s seconds, anything
// else literal) and an optional timezone; checks the values and writes the canonical form.
ValuePtr dateTime(const std::string& type, Str fmt, const std::string& text,
                  bool needZone = false) {
  std::string s = trim(text), frac, zone;
  std::map<char, long long> v;
  size_t i = 0;
  auto digits = [&](size_t min, size_t max) {
    size_t b = i;
    while (i < s.size() && i - b < max && isdigit((unsigned char)s[i])) i++;
    if (i - b < min) bad(type, text);
    return s.substr(b, i - b);
  };
  auto skip = [&](char c) { return i < s.size() && s[i] == c && ++i; };
  for (Str c = fmt; *c; c++) {
    if (*c == 'Y') {
      bool neg = skip('-');
      std::string y = digits(4, 12);
      if (y.size() > 4 && y[0] == '0') bad(type, text);
      v['Y'] = neg ? -std::stoll(y) : std::stoll(y);
    } else if (strchr("MDhms", *c)) {
      v[*c] = std::stoll(digits(2, 2));
      if (*c == 's' && skip('.')) frac = digits(1, 64);
    } else if (!skip(*c)) {
      bad(type, text);
    }
  }
  if (skip('Z')) {
    zone = "Z";
  } else if (i < s.size() && (s[i] == '+' || s[i] == '-')) {
    char sign = s[i++];
    long long h = std::stoll(digits(2, 2)), m = skip(':') ? std::stoll(digits(2, 2)) : 99;
    if (h > 14 || m > 59 || (h == 14 && m > 0)) bad(type, text);
    zone = h || m ? format("%c%02lld:%02lld", sign, h, m) : "Z";
  }
  if (i != s.size() || (needZone && zone.empty())) bad(type, text);
  frac.erase(frac.find_last_not_of('0') + 1);
  auto has = [&](char c) { return v.count(c) > 0; };
  if (has('M') && (v['M'] < 1 || v['M'] > 12)) bad(type, text);
  if (has('D') &&
      (v['D'] < 1 || v['D'] > (has('M') ? daysIn(has('Y') ? v['Y'] : 2000, v['M']) : 31)))
    bad(type, text);
  if (has('h')) {
    bool midnight = v['h'] == 24 && v['m'] == 0 && v['s'] == 0 && frac.empty();
    if ((v['h'] > 23 && !midnight) || v['m'] > 59 || v['s'] > 59) bad(type, text);
    if (midnight) {  // 24:00:00 is 00:00:00 of the next day
      v['h'] = 0;
      if (has('D') && ++v['D'] > daysIn(v['Y'], v['M'])) {
        v['D'] = 1;
        if (++v['M'] > 12) v['M'] = 1, v['Y']++;
      }
    }
  }
  std::string r;
  for (Str c = fmt; *c; c++) {
    if (*c == 'Y') r += format("%s%04lld", v['Y'] < 0 ? "-" : "", std::llabs(v['Y']));
    else if (strchr("MDhms", *c)) r += format("%02lld", v[*c]);
    else r += *c;
    if (*c == 's' && !frac.empty()) r += "." + frac;
  }
  return atomic(type, r + zone);
}

// Component forms, read back through dateTime().
std::string year(int y) { return format("%s%04d", y < 0 ? "-" : "", std::abs(y)); }
std::string ymd(int y, int m, int d) { return year(y) + format("-%02d-%02d", m, d); }
std::string hms(int h, int m, double s) {
  return format("%02d:%02d:", h, m) + (s < 10 ? "0" : "") + plainNumber(s);
}
std::string zone(int hours) { return hours ? format("%+03d:00", hours) : "Z"; }

// A duration is months and seconds under one sign; the canonical form carries the largest units.
ValuePtr duration(const std::string& type, const std::string& text) {
  static const std::regex form(
      "(-)?P(?:(\\d+)Y)?(?:(\\d+)M)?(?:(\\d+)D)?(?:T(?:(\\d+)H)?(?:(\\d+)M)?(?:(\\d+)(?:\\.(\\d+))?"
      "S)?)?");
  std::string s = trim(text);
  std::smatch m;
  if (!std::regex_match(s, m, form) || s.back() == 'P' || s.back() == 'T') bad(type, text);
  bool yearMonth = m[2].matched || m[3].matched,
       dayTime = m[4].matched || s.find('T') != std::string::npos;
  if ((type == "yearMonthDuration" && dayTime) || (type == "dayTimeDuration" && yearMonth))
    bad(type, text);
  auto n = [&](int g) {
    if (m[g].length() > 12) bad(type, text);
    return m[g].matched ? std::stoll(m[g]) : 0LL;
  };
  long long months = n(2) * 12 + n(3), secs = ((n(4) * 24 + n(5)) * 60 + n(6)) * 60 + n(7);
  std::string frac = m[8], r, t;
  frac.erase(frac.find_last_not_of('0') + 1);
  if (months / 12) r += std::to_string(months / 12) + "Y";
  if (months % 12) r += std::to_string(months % 12) + "M";
  if (secs / 86400) r += std::to_string(secs / 86400) + "D";
  if (secs / 3600 % 24) t += std::to_string(secs / 3600 % 24) + "H";
  if (secs / 60 % 60) t += std::to_string(secs / 60 % 60) + "M";
  if (secs % 60 || !frac.empty())
    t += std::to_string(secs % 60) + (frac.empty() ? "" : "." + frac) + "S";
  if (!t.empty()) r += "T" + t;
  if (r.empty()) return atomic(type, type == "yearMonthDuration" ? "P0M" : "PT0S");
  return atomic(type, (m[1].matched ? "-P" : "P") + r);
}

ValuePtr durationOf(int y, int mo, int d, int h, int mi, double s) {
  bool neg = y < 0 || mo < 0 || d < 0 || h < 0 || mi < 0 || s < 0;
  std::string text = format("%sP%dY%dM%dDT%dH%dM%.6fS", neg ? "-" : "", std::abs(y), std::abs(mo),
                            std::abs(d), std::abs(h), std::abs(mi), std::fabs(s));
  if (neg && (y > 0 || mo > 0 || d > 0 || h > 0 || mi > 0 || s > 0))
    bad("duration", text);  // mixed signs
  return duration("duration", text);
}

// ---- names, URIs, binaries ------------------------------------------------------------------
bool ncname(const std::string& s) { return xmlValidateNCName(BAD_CAST s.c_str(), 0) == 0; }

ValuePtr ncnameValue(const std::string& text) {
  if (!ncname(trim(text))) bad("NCName", text);
  return atomic("NCName", trim(text));
}

ValuePtr qname(const std::string& uri, const std::string& prefix, const std::string& local) {
  if (!ncname(local) || (!prefix.empty() && (uri.empty() || !ncname(prefix))))
    bad("QName", prefix.empty() ? local : prefix + ":" + local);
  return qnameValue(QName{uri, prefix, local});
}

// One string: "{uri}prefix:local", "{uri}local" or "local".
ValuePtr qname(const std::string& text) {
  std::string s = trim(text), uri;
  if (s[0] == '{') {
    size_t close = s.find('}');
    if (close == std::string::npos) bad("QName", text);
    uri = s.substr(1, close - 1);
    s.erase(0, close + 1);
  }
  size_t colon = s.find(':');
  if (colon == std::string::npos) return qname(uri, "", s);
  return qname(uri, s.substr(0, colon), s.substr(colon + 1));
}

ValuePtr anyURI(const std::string& text) {
  std::string s = trim(text);
  xmlChar* escaped = xmlURIEscapeStr(BAD_CAST s.c_str(), BAD_CAST ":/?#[]@!$&'()*+,;=%");
  xmlURIPtr uri = xmlParseURI((Str)escaped);
  xmlFree(escaped);
  if (!uri) bad("anyURI", text);
  xmlFreeURI(uri);
  return atomic("anyURI", s);
}

Str const B64 = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

std::string encode64(const std::string& d) {
  std::string r;
  for (size_t i = 0; i < d.size(); i += 3) {
    unsigned n = (unsigned char)d[i] << 16 | (i + 1 < d.size() ? (unsigned char)d[i + 1] << 8 : 0) |
                 (i + 2 < d.size() ? (unsigned char)d[i + 2] : 0);
    r += B64[n >> 18 & 63];
    r += B64[n >> 12 & 63];
    r += i + 1 < d.size() ? B64[n >> 6 & 63] : '=';
    r += i + 2 < d.size() ? B64[n & 63] : '=';
  }
  return r;
}

// Decodes up to the first character outside the alphabet ('=' included); the caller checks
// that encoding the result gives the text back, which rejects any other misplaced character.
std::string decode64(const std::string& s) {
  std::string r;
  unsigned n = 0, bits = 0;
  for (char c : s) {
    Str p = c ? strchr(B64, c) : nullptr;
    if (!p) break;
    n = n << 6 | (p - B64), bits += 6;
    if (bits >= 8) bits -= 8, r += char(n >> bits & 255);
  }
  return r;
}

ValuePtr base64(const std::string& data, bool encoded) {
  if (!encoded) return atomic("base64Binary", encode64(data));
  std::string s;
  for (char c : data)
    if (!isspace((unsigned char)c)) s += c;
  if (encode64(decode64(s)) != s) bad("base64Binary", data);
  return atomic("base64Binary", s);
}

ValuePtr hexBinary(const std::string& data) {
  std::string s = trim(data);
  if (s.size() % 2 || s.find_first_not_of("0123456789abcdefABCDEF") != std::string::npos)
    bad("hexBinary", data);
  for (char& c : s) c = toupper((unsigned char)c);
  return atomic("hexBinary", s);
}

std::string part(Str s, unsigned n) { return s ? std::string(s, strnlen(s, n)) : ""; }

std::string readStream(std::istream* s) {
  if (!s) fail(API_ARG, "null stream");
  return std::string(std::istreambuf_iterator<char>(*s), {});
}

// ---- nodes ----------------------------------------------------------------------------------
// Where a new node goes: under the parent item's element (or document, but not for an
// attribute), else at the top of a new fragment, which then keeps it.
struct Place {
  std::shared_ptr<Doc> fragment;
  xmlNodePtr parent = nullptr;
  Place(Item* item, bool attribute) {
    if (item && item->v) {
      Value& p = *item->v;
      if (p.kind != Kind::Node ||
          (p.node->type != XML_ELEMENT_NODE && (attribute || p.node->type != XML_DOCUMENT_NODE)))
        fail(API_ARG, attribute ? "an attribute's parent must be an element"
                                : "a parent must be an element or a document");
      parent = p.node;
    } else {
      fragment = Doc::newFragment();
      parent = (xmlNodePtr)fragment->doc;
    }
  }
  ValuePtr add(xmlNodePtr node) { return nodeValue(xmlAddChild(parent, node)); }  // text may merge
};

// The namespace of name q on element e: the one in scope with its prefix and URI, else declared
// on e. For an attribute, that must not hide a binding of the prefix that e or its children use.
xmlNsPtr nsFor(xmlNodePtr e, const QName& q, bool attribute) {
  const xmlChar* prefix = q.prefix.empty() ? nullptr : BAD_CAST q.prefix.c_str();
  xmlNsPtr ns = xmlSearchNs(e->doc, e, prefix);
  if (ns && q.uri == (Str)ns->href) return ns;
  if ((ns && attribute) || !(ns = xmlNewNs(e, BAD_CAST q.uri.c_str(), prefix)))
    fail("XQDY0102", "prefix " + q.prefix + " is bound to another namespace here");
  return ns;
}

ValuePtr element(Item* parent, Item* name, StringPairVector* bindings) {
  const QName& q = qnameOf(name);
  Place at(parent, false);
  xmlNodePtr e = xmlNewDocNode(at.parent->doc, nullptr, BAD_CAST q.local.c_str(), nullptr);
  xmlAddChild(at.parent, e);
  try {
    if (bindings)
      for (auto& b : bindings->items)
        xmlNewNs(e, BAD_CAST b.second.c_str(),
                 b.first.empty() ? nullptr : BAD_CAST b.first.c_str());
    xmlNsPtr inherited = q.uri.empty() ? xmlSearchNs(e->doc, e, nullptr) : nullptr;
    if (!q.uri.empty()) xmlSetNs(e, nsFor(e, q, false));
    else if (inherited && *inherited->href)
      xmlNewNs(e, BAD_CAST "", nullptr);  // undeclare the default
  } catch (...) {
    xmlUnlinkNode(e);
    xmlFreeNode(e);
    throw;
  }
  return nodeValue(e);
}

ValuePtr attribute(Item* parent, Item* name, const std::string& text) {
  const QName& q = qnameOf(name);
  if (!q.uri.empty() && q.prefix.empty())
    fail(API_ARG, "an attribute in a namespace needs a prefix");
  Place at(parent, true);
  xmlNodePtr e = at.parent;
  // Standing alone, it is held by an element of its fragment that no item shows, which frees it.
  if (at.fragment)
    e = xmlAddChild(e, xmlNewDocNode(e->doc, nullptr, BAD_CAST "attribute", nullptr));
  if (xmlHasNsProp(e, BAD_CAST q.local.c_str(), q.uri.empty() ? nullptr : BAD_CAST q.uri.c_str()))
    fail("XQDY0025", "duplicate attribute " + q.lexical());
  xmlAttrPtr a = xmlNewNsProp(e, q.uri.empty() ? nullptr : nsFor(e, q, true),
                              BAD_CAST q.local.c_str(), BAD_CAST text.c_str());
  if (at.fragment) a->parent = nullptr;
  return nodeValue((xmlNodePtr)a);
}

std::string joined(ItemVector* values) {
  std::string r;
  for (auto& i : self(values).items) r += (r.empty() ? "" : " ") + stringValue(value(&i));
  return r;
}

ValuePtr comment(Item* parent, const std::string& text) {
  if (text.find("--") != std::string::npos || (!text.empty() && text.back() == '-'))
    fail("XQDY0072", "a comment cannot hold \"--\" or end with \"-\"");
  Place at(parent, false);
  return at.add(xmlNewDocComment(at.parent->doc, BAD_CAST text.c_str()));
}

ValuePtr pi(Item* parent, const std::string& target, const std::string& text) {
  if (!ncname(target)) fail("XQDY0041", "invalid processing-instruction target " + target);
  if (strcasecmp(target.c_str(), "xml") == 0) fail("XQDY0064", "processing-instruction target xml");
  if (text.find("?>") != std::string::npos)
    fail("XQDY0026", "a processing instruction cannot hold \"?>\"");
  Place at(parent, false);
  return at.add(xmlNewDocPI(at.parent->doc, BAD_CAST target.c_str(), BAD_CAST text.c_str()));
}

ValuePtr text(Item* parent, const std::string& text) {
  Place at(parent, false);
  return at.add(xmlNewDocText(at.parent->doc, BAD_CAST text.c_str()));
}

ValuePtr document(const std::string& baseUri, const std::string& docUri) {
  auto d = std::make_shared<Doc>(xmlNewDoc(BAD_CAST "1.0"));
  std::string uri = docUri.empty() ? baseUri : docUri;
  if (!uri.empty()) d->doc->URL = xmlStrdup(BAD_CAST uri.c_str());
  return nodeValue((xmlNodePtr)d->doc);
}

// ---- JSON -----------------------------------------------------------------------------------
ValuePtr json(Kind kind, Str type) {
  auto v = std::make_shared<Value>();
  v->kind = kind;
  v->type = type;
  return v;
}

ValuePtr member(Item& item) {
  value(&item);  // a null item is an error
  return item.v;
}

ValuePtr array(ItemVector* items) {
  auto a = json(Kind::JsonArray, "array");
  for (auto& i : self(items).items) a->members.emplace_back("", member(i));
  return a;
}

ValuePtr array(StringVector* strings) {
  auto a = json(Kind::JsonArray, "array");
  for (auto& s : self(strings).items) a->members.emplace_back("", atomic("string", s));
  return a;
}

void add(Value& object, const std::string& key, ValuePtr v) {
  for (auto& m : object.members)
    if (m.first == key) fail("JNDY0003", "duplicate key " + key);
  object.members.emplace_back(key, v);
}

ValuePtr object(StringPairVector* pairs) {
  auto o = json(Kind::JsonObject, "object");
  for (auto& p : self(pairs).items) add(*o, p.first, atomic("string", p.second));
  return o;
}

ValuePtr object(std::vector<std::pair<Item, Item>>* pairs) {
  auto o = json(Kind::JsonObject, "object");
  for (auto& p : self(pairs)) add(*o, stringValue(*member(p.first)), member(p.second));
  return o;
}

// Runs a create call on a live factory; the new item is C#'s to delete.
template <class F>
Item* make(ItemFactory* f, F&& body) {
  return guard([&]() -> Item* {
    XmlErrors errors;
    engineOf(self(f).e);
    return new Item{body()};
  });
}

}  // namespace

API ItemFactory* new_ItemFactory__SWIG_0(ItemFactory* p) {
  return guard([&] { return new ItemFactory{self(p).e}; });
}
API ItemFactory* new_ItemFactory__SWIG_1(ItemFactory* p) {
  return guard([&] { return new ItemFactory{self(p).e}; });
}
API void delete_ItemFactory(ItemFactory* p) {
  guard([&] { delete p; });
}

#define CREATE(Name, body, ...)                                 \
  API Item* ItemFactory_##Name(ItemFactory* f, ##__VA_ARGS__) { \
    return make(f, [&] { return body; });                       \
  }

// ---- atomic ---------------------------------------------------------------------------------
CREATE(createString, atomic("string", in(s)), Str s)
CREATE(createBoolean, atomic("boolean", b ? "true" : "false"), BOOL b)
CREATE(createDecimal, decimal(in(s)), Str s)
CREATE(createDecimalFromLong, atomic("decimal", std::to_string(n)), unsigned n)
CREATE(createDecimalFromDouble, decimalFromDouble(d), double d)
CREATE(createInteger__SWIG_0, integer("integer", in(s)), Str s)
CREATE(createInteger__SWIG_1, integer("integer", std::to_string(n)), long long n)
CREATE(createLong, integer("long", std::to_string(n)), long long n)
CREATE(createInt, integer("int", std::to_string(n)), int n)
CREATE(createShort, integer("short", std::to_string(n)), short n)
CREATE(createByte, integer("byte", std::to_string((short)n)), unsigned short n)  // a C# char
CREATE(createUnsignedLong, integer("unsignedLong", std::to_string(n)), unsigned long long n)
CREATE(createUnsignedInt, integer("unsignedInt", std::to_string(n)), unsigned n)
CREATE(createUnsignedShort, integer("unsignedShort", std::to_string(n)), unsigned short n)
CREATE(createUnsignedByte, integer("unsignedByte", std::to_string(n)), unsigned char n)
CREATE(createNegativeInteger, integer("negativeInteger", std::to_string(n)), long long n)
CREATE(createNonPositiveInteger, integer("nonPositiveInteger", std::to_string(n)), long long n)
CREATE(createNonNegativeInteger, integer("nonNegativeInteger", std::to_string(n)),
       unsigned long long n)
CREATE(createPositiveInteger, integer("positiveInteger", std::to_string(n)), unsigned long long n)
CREATE(createDouble__SWIG_0, floating("double", in(s)), Str s)
CREATE(createDouble__SWIG_1, atomic("double", formatDouble(d)), double d)
CREATE(createFloat__SWIG_0, floating("float", in(s)), Str s)
CREATE(createFloat__SWIG_1, atomic("float", formatDouble(d, true)), float d)

CREATE(createDate__SWIG_0, dateTime("date", "Y-M-D", in(s)), Str s)
CREATE(createDate__SWIG_1, dateTime("date", "Y-M-D", ymd(y, m, d)), short y, short m, short d)
CREATE(createDateTime__SWIG_0, dateTime("dateTime", "Y-M-DTh:m:s", in(s)), Str s)
CREATE(createDateTime__SWIG_1,
       dateTime("dateTime", "Y-M-DTh:m:s", ymd(y, mo, d) + "T" + hms(h, mi, s) + zone(tz)), short y,
       short mo, short d, short h, short mi, double s, short tz)
CREATE(createDateTimeStamp__SWIG_0,
       dateTime("dateTimeStamp", "Y-M-DTh:m:s", ymd(y, mo, d) + "T" + hms(h, mi, s) + zone(tz),
                true),
       short y, short mo, short d, short h, short mi, double s, short tz)
CREATE(createDateTimeStamp__SWIG_1, dateTime("dateTimeStamp", "Y-M-DTh:m:s", in(s), true), Str s)
CREATE(createTime__SWIG_0, dateTime("time", "h:m:s", hms(h, mi, s) + zone(tz)), short h, short mi,
       double s, short tz)
CREATE(createTime__SWIG_1, dateTime("time", "h:m:s", hms(h, mi, s)), short h, short mi, double s)
CREATE(createTime__SWIG_2, dateTime("time", "h:m:s", in(s)), Str s)
CREATE(createGYear__SWIG_0, dateTime("gYear", "Y", year(y)), short y)
CREATE(createGYear__SWIG_1, dateTime("gYear", "Y", in(s)), Str s)
CREATE(createGYearMonth__SWIG_0, dateTime("gYearMonth", "Y-M", in(s)), Str s)
CREATE(createGYearMonth__SWIG_1, dateTime("gYearMonth", "Y-M", year(y) + format("-%02d", m)),
       short y, short m)
CREATE(createGMonth__SWIG_0, dateTime("gMonth", "--M", in(s)), Str s)
CREATE(createGMonth__SWIG_1, dateTime("gMonth", "--M", format("--%02d", m)), short m)
CREATE(createGMonthDay__SWIG_0, dateTime("gMonthDay", "--M-D", in(s)), Str s)
CREATE(createGMonthDay__SWIG_1, dateTime("gMonthDay", "--M-D", format("--%02d-%02d", m, d)),
       short m, short d)
CREATE(createGDay__SWIG_0, dateTime("gDay", "---D", in(s)), Str s)
CREATE(createGDay__SWIG_1, dateTime("gDay", "---D", format("---%02d", d)), short d)
CREATE(createDuration__SWIG_0, duration("duration", in(s)), Str s)
CREATE(createDuration__SWIG_1, durationOf(y, mo, d, h, mi, s), short y, short mo, short d, short h,
       short mi, double s)
CREATE(createDayTimeDuration, duration("dayTimeDuration", in(s)), Str s)
CREATE(createYearMonthDuration, duration("yearMonthDuration", in(s)), Str s)

CREATE(createQName__SWIG_0, qname(in(uri), in(prefix), in(local)), Str uri, Str prefix, Str local)
CREATE(createQName__SWIG_1, qname(in(uri), "", in(local)), Str uri, Str local)
CREATE(createQName__SWIG_2, qname(in(s)), Str s)
CREATE(createNCName, ncnameValue(in(s)), Str s)
CREATE(createAnyURI, anyURI(in(s)), Str s)
CREATE(createBase64Binary__SWIG_0, base64(part(data, n), encoded), Str data, unsigned n,
       BOOL encoded)
CREATE(createBase64Binary__SWIG_1, base64(readStream(stream), false), std::istream* stream)
CREATE(createHexBinary, hexBinary(part(data, n)), Str data, unsigned n)

// ---- nodes ----------------------------------------------------------------------------------
CREATE(createDocumentNode, document(in(baseUri), in(docUri)), Str baseUri, Str docUri)
CREATE(createElementNode__SWIG_0, element(parent, name, bindings), Item* parent, Item* name, Item*,
       BOOL, BOOL, StringPairVector* bindings)
CREATE(createElementNode__SWIG_1, element(parent, name, nullptr), Item* parent, Item* name, Item*,
       BOOL, BOOL)
CREATE(createAttributeNode__SWIG_0, attribute(parent, name, v && v->v ? stringValue(*v->v) : ""),
       Item* parent, Item* name, Item*, Item* v)
CREATE(createAttributeNode__SWIG_1, attribute(parent, name, joined(values)), Item* parent,
       Item* name, Item*, ItemVector* values)
CREATE(createTextNode, text(parent, in(s)), Item* parent, Str s)
CREATE(createCommentNode, comment(parent, in(s)), Item* parent, Str s)
CREATE(createPiNode, pi(parent, in(target), in(s)), Item* parent, Str target, Str s, Str)

// ---- JSON -----------------------------------------------------------------------------------
CREATE(createJSONNull, json(Kind::JsonNull, "null"))
CREATE(createJSONArray__SWIG_0, array(items), ItemVector* items)
CREATE(createJSONArray__SWIG_1, array(strings), StringVector* strings)
CREATE(createJSONObject__SWIG_0, object(pairs), std::vector<std::pair<Item, Item>>* pairs)
CREATE(createJSONObject__SWIG_1, object(pairs), StringPairVector* pairs)
