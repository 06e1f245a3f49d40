// Part of the stand-in for the native engine library (see zorba_api.h and README.md).
// Streams: ZorbaIOStream, ZorbaStreamBuffer, and the calls that read or write a ZorbaIOStream.
#include "zorba_api.h"

#include <algorithm>
#include <streambuf>

using traits = std::char_traits<char>;

// At most len bytes of data, up to its NUL.
static std::string bytes(const char* data, size_t len) {
  return data ? std::string(data, strnlen(data, len)) : std::string();
}

void ZorbaIOStream::fillStreamCallback() { if (onFill) onFill(); }

void ZorbaIOStream::write(const char* d, unsigned len) {
  std::string copy = bytes(d, len);
  if (onWrite) onWrite(copy.c_str(), copy.size());
  else data += copy;
}

// The next chunk of the stream's buffer, refilled through fillStreamCallback when it runs dry;
// false once a fill brings nothing more.
static bool take(ZorbaIOStream& s, std::string& chunk) {
  if (s.pos >= s.data.size()) {
    unsigned fills = s.fills;
    s.fillStreamCallback();
    if (s.fills == fills || s.data.empty()) return false;
  }
  size_t n = s.data.size() - s.pos;
  if (s.bufferLength > 0) n = std::min(n, (size_t)s.bufferLength);
  chunk = s.data.substr(s.pos, n);
  s.pos += n;
  return true;
}

std::string readAll(ZorbaIOStream& s) {
  std::string all, chunk;
  while (take(s, chunk)) all += chunk;
  return all;
}

void writeAll(ZorbaIOStream& s, const std::string& text) {
  size_t step = s.bufferLength > 0 ? s.bufferLength : text.size();
  for (size_t i = 0, n; i < text.size(); i += n) {
    n = std::min(step, text.size() - i);
    while (i + n < text.size() && (text[i + n] & 0xC0) == 0x80) ++n;  // whole UTF-8 characters
    s.write(text.data() + i, n);
  }
}

// A director class: the C# subclass's xsputn/overflow where it overrides them. Reads take chunks
// from the stream into the get area; writes go straight to the stream's write (no put area).
struct ZorbaStreamBuffer : std::streambuf {
  ZorbaIOStream* stream;
  std::string in;  // the get area: the chunk taken last
  void* (*onXsputn)(const char*, void*) = nullptr;
  int (*onOverflow)(int) = nullptr;
  int (*onOverflow0)() = nullptr;
  explicit ZorbaStreamBuffer(ZorbaIOStream* s) : stream(s) {}

  int underflow() override {
    if (gptr() == egptr()) {
      if (!take(*stream, in)) return traits::eof();
      setg(&in[0], &in[0], &in[0] + in.size());
    }
    return traits::to_int_type(*gptr());
  }
  using std::streambuf::uflow;
  int pbackfail(int ch) override {
    bool eof = traits::eq_int_type(ch, traits::eof());
    if (gptr() == eback()) {  // nothing to step back over: put ch in front of the chunk
      if (eof) return ch;
      in.insert(in.begin(), traits::to_char_type(ch));
      setg(&in[0], &in[0], &in[0] + in.size());
      return ch;
    }
    gbump(-1);
    if (!eof) *gptr() = traits::to_char_type(ch);
    return traits::not_eof(ch);
  }
  std::streamsize showmanyc() override {
    return egptr() - gptr() + stream->data.size() - stream->pos;
  }

  std::streamsize xsputn(const char* s, std::streamsize n) override {
    if (!onXsputn) return baseXsputn(s, n);
    std::string copy(s, n);
    std::streamsize len = n;
    void* r = onXsputn(copy.c_str(), &len);
    return r ? *static_cast<std::streamsize*>(r) : 0;
  }
  std::streamsize baseXsputn(const char* s, std::streamsize n) { return stream->write(s, n), n; }
  int overflow(int c) override { return onOverflow ? onOverflow(c) : baseOverflow(c); }
  int baseOverflow(int c) {
    if (traits::eq_int_type(c, traits::eof())) return traits::not_eof(c);  // nothing to flush
    char ch = traits::to_char_type(c);
    return xsputn(&ch, 1) == 1 ? c : traits::eof();
  }
  int overflow0() { return onOverflow0 ? onOverflow0() : overflow(traits::eof()); }
};

// ---- ZorbaIOStream
API ZorbaIOStream* new_ZorbaIOStream() { return guard([] { return new ZorbaIOStream(); }); }
API void delete_ZorbaIOStream(ZorbaIOStream* p) { guard([&] { delete p; }); }
API void ZorbaIOStream_director_connect(ZorbaIOStream* p, void (*fill)(),
                                        void (*write)(const char*, unsigned)) {
  guard([&] { self(p).onFill = fill, p->onWrite = write; });
}
API void ZorbaIOStream_fillStreamCallback(ZorbaIOStream* p) {
  guard([&] { self(p).fillStreamCallback(); });
}
API void ZorbaIOStream_fillStreamCallbackSwigExplicitZorbaIOStream(ZorbaIOStream* p) {
  guard([&] { self(p); });  // the base adds nothing
}
API void ZorbaIOStream_setStream__SWIG_1(ZorbaIOStream* p, const char* data, unsigned len,
                                         int bufferLength) {
  guard([&] {
    ZorbaIOStream& s = self(p);
    s.data = bytes(data, len);
    s.pos = 0;
    s.bufferLength = bufferLength;
    s.fills++;
  });
}
API void ZorbaIOStream_setStream__SWIG_0(ZorbaIOStream* p, const char* data, unsigned len) {
  ZorbaIOStream_setStream__SWIG_1(p, data, len, p ? p->bufferLength : 0);
}
API char* ZorbaIOStream_getStream(ZorbaIOStream* p) {
  return guard([&] { return out(self(p).data); });
}
API int ZorbaIOStream_getLen(ZorbaIOStream* p) {
  return guard([&] { return (int)self(p).data.size(); });
}
API void ZorbaIOStream_write(ZorbaIOStream* p, const char* data, unsigned len) {
  guard([&] { self(p).write(data, len); });
}
API void ZorbaIOStream_writeSwigExplicitZorbaIOStream(ZorbaIOStream* p, const char* data,
                                                      unsigned len) {
  guard([&] { self(p).data.append(bytes(data, len)); });
}

// ---- ZorbaStreamBuffer
API ZorbaStreamBuffer* new_ZorbaStreamBuffer(ZorbaIOStream* s) {
  return guard([&] { return new ZorbaStreamBuffer(&self(s)); });
}
API void delete_ZorbaStreamBuffer(ZorbaStreamBuffer* p) { guard([&] { delete p; }); }
API void ZorbaStreamBuffer_director_connect(ZorbaStreamBuffer* p,
                                            void* (*xsputn)(const char*, void*),
                                            int (*overflow)(int), int (*overflow0)()) {
  guard([&] { self(p).onXsputn = xsputn, p->onOverflow = overflow, p->onOverflow0 = overflow0; });
}
API int ZorbaStreamBuffer_getEOF() { return traits::eof(); }
API int ZorbaStreamBuffer_underflow(ZorbaStreamBuffer* p) {
  return guard([&] { return self(p).underflow(); });
}
API int ZorbaStreamBuffer_uflow(ZorbaStreamBuffer* p) {
  return guard([&] { return self(p).uflow(); });
}
API int ZorbaStreamBuffer_pbackfail(ZorbaStreamBuffer* p, int ch) {
  return guard([&] { return self(p).pbackfail(ch); });
}
API std::streamsize* ZorbaStreamBuffer_showmanyc(ZorbaStreamBuffer* p) {
  return guard([&] { return new std::streamsize(self(p).showmanyc()); });
}

// A null len: the whole NUL-terminated data.
static std::streamsize* put(ZorbaStreamBuffer* p, const char* data, std::streamsize* len,
                            bool base) {
  return guard([&] {
    std::streamsize n = data ? strlen(data) : 0;
    if (len) n = std::min(n, std::max<std::streamsize>(*len, 0));
    return new std::streamsize(base ? self(p).baseXsputn(data, n) : self(p).xsputn(data, n));
  });
}
API std::streamsize* ZorbaStreamBuffer_xsputn(ZorbaStreamBuffer* p, const char* data,
                                              std::streamsize* len) {
  return put(p, data, len, false);
}
API std::streamsize* ZorbaStreamBuffer_xsputnSwigExplicitZorbaStreamBuffer(
    ZorbaStreamBuffer* p, const char* data, std::streamsize* len) {
  return put(p, data, len, true);
}
API int ZorbaStreamBuffer_overflow__SWIG_0(ZorbaStreamBuffer* p, int c) {
  return guard([&] { return self(p).overflow(c); });
}
API int ZorbaStreamBuffer_overflowSwigExplicitZorbaStreamBuffer__SWIG_0(ZorbaStreamBuffer* p,
                                                                       int c) {
  return guard([&] { return self(p).baseOverflow(c); });
}
API int ZorbaStreamBuffer_overflow__SWIG_1(ZorbaStreamBuffer* p) {
  return guard([&] { return self(p).overflow0(); });
}
API int ZorbaStreamBuffer_overflowSwigExplicitZorbaStreamBuffer__SWIG_1(ZorbaStreamBuffer* p) {
  return guard([&] { return self(p).baseOverflow(traits::eof()); });
}

// ---- the stream overloads of other classes
// As the string overloads (engine.cpp), with the text read from the stream; a null context or
// null options give the defaults.
API XQuery* Zorba_compileQuery__SWIG_1(Zorba* z, const char* text, StaticContext* sc);
API XQuery* Zorba_compileQuery__SWIG_6(Zorba* z, ZorbaIOStream* s, StaticContext* sc) {
  return guard([&] { return Zorba_compileQuery__SWIG_1(z, readAll(self(s)).c_str(), sc); });
}
API XQuery* Zorba_compileQuery__SWIG_5(Zorba* z, ZorbaIOStream* s) {
  return Zorba_compileQuery__SWIG_6(z, s, nullptr);
}

API void XQuery_execute__SWIG_2(XQuery* x, ZorbaIOStream* s, SerializationOptions* o) {
  guard(x && x->q ? x->q->handler : nullptr, [&] {
    ZorbaIOStream& stream = self(s);
    if (!self(x).q) fail(API_NULL, "the query is destroyed");
    writeAll(stream, serialize(evaluate(*x->q), o ? *o : SerializationOptions()));
  });
}
API void XQuery_execute__SWIG_1(XQuery* x, ZorbaIOStream* s) {
  XQuery_execute__SWIG_2(x, s, nullptr);
}

API void Item_serializeToStream__SWIG_1(Item* i, ZorbaIOStream* s, SerializationOptions* o) {
  guard([&] {
    ZorbaIOStream& stream = self(s);
    value(i);
    writeAll(stream, serialize({*i}, o ? *o : SerializationOptions()));
  });
}
API void Item_serializeToStream__SWIG_0(Item* i, ZorbaIOStream* s) {
  Item_serializeToStream__SWIG_1(i, s, nullptr);
}

API Item* XmlDataManager_parseXMLtoItem__SWIG_1(XmlDataManager* m, ZorbaIOStream* s) {
  return guard([&] {
    engineOf(self(m).e);
    std::shared_ptr<Doc> d = parseDocument(readAll(self(s)), "");
    return new Item{nodeValue((xmlNodePtr)d->doc)};
  });
}
