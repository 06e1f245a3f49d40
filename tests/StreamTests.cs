/*
 * Tests queries, documents and results passed through ZorbaIOStream and ZorbaStreamBuffer instead
 * of strings. Input is pulled through fillStreamCallback one chunk per call, and output is pushed
 * through write; the subclasses here override these to feed chunks or capture pieces. Engine
 * returns the engine over the in-memory store, and NoDecl gives options without an XML declaration
 * so that output compares exactly.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace org.bramerel.api.Tests {

public class StreamTests {
  static Zorba Engine() => Zorba.getInstance(InMemoryStore.getInstance());
  static SerializationOptions NoDecl() {
    var o = new SerializationOptions();
    o.setOmitXMLDeclaration(SerializationOptions.OmitXMLDeclaration.ZORBA_API_OMIT_XML_DECLARATION_YES);
    return o;
  }

  // Hands one part per fill; nothing more once the parts run out.
  class Chunks : ZorbaIOStream {
    readonly Queue<string> parts;
    /// <summary>
    /// Counts every call, including the last one that brings nothing.
    /// </summary>
    public int Fills;
    public Chunks(params string[] p) { parts = new Queue<string>(p); }
    public override void fillStreamCallback() {
      Fills++;
      // Leaving the stream unset once the queue is empty is what ends the input.
      if (parts.Count > 0) { var s = parts.Dequeue(); setStream(s, (uint)s.Length); }
    }
  }

  class Sink : ZorbaIOStream {
    public List<string> Parts = new List<string>();
    /// <summary>
    /// Each piece is captured instead of going through the base write, which would append it to the
    /// stream's buffer.
    /// </summary>
    public override void write(string s, uint len) { Parts.Add(s); }
  }

  /// <summary>
  /// Logs each xsputn and overflow call before forwarding it to the base, so a test sees both the
  /// calls and the output.
  /// </summary>
  class Tap : ZorbaStreamBuffer {
    public List<string> Log = new List<string>();
    public Tap(ZorbaIOStream s) : base(s) { }
    public override SWIGTYPE_p_std__streamsize xsputn(string s, SWIGTYPE_p_std__streamsize len) {
      Log.Add(s);
      return base.xsputn(s, len);
    }
    public override int overflow(int c) {
      Log.Add("overflow " + c);
      return base.overflow(c);
    }
  }

  [Fact]
  public void CompileAndExecuteThroughStreams() {
    var input = new ZorbaIOStream();
    // The length 5 covers the whole query text.
    input.setStream("1 + 2", 5);
    var output = new ZorbaIOStream();
    Engine().compileQuery(input).execute(output, NoDecl());
    Assert.Equal("3", output.getStream());
  }

  [Fact]
  public void ChunkedInputIsReadUntilAFillBringsNothing() {
    var zorba = Engine();
    var query = new Chunks("con", "cat('ab',", " 'cd')");
    Assert.Equal("abcd", zorba.compileQuery(query, zorba.createStaticContext()).execute(NoDecl()));
    // Three parts plus the empty fill that ends the stream make 4 fills.
    Assert.Equal(4, query.Fills);
    // an empty fill ends the stream, even with parts left
    Assert.Equal("3", zorba.compileQuery(new Chunks("1 +", " 2", "", " + 4")).execute(NoDecl()));
    var doc = zorba.getXmlDataManager().parseXMLtoItem(new Chunks("<a><b>x</b>", "<b>y</b></a>"));
    Assert.Equal("xy", doc.getStringValue());
    // the base stream is finished once read
    var once = new ZorbaIOStream();
    once.setStream("<a/>", 4);
    zorba.getXmlDataManager().parseXMLtoItem(once);
    // Reading the same base stream again fails with FODC0006.
    Assert.StartsWith("FODC0006", Assert.ThrowsAny<Exception>(
        () => zorba.getXmlDataManager().parseXMLtoItem(once)).Message);
  }

  [Fact]
  public void OutputGoesThroughWrite() {
    var zorba = Engine();
    var sink = new Sink();
    zorba.compileQuery("concat('abc', 'éf')").execute(sink, NoDecl());
    // Without a buffer length the result arrives in one write, and the stream's own length stays
    // 0.
    Assert.Equal(new[] { "abcéf" }, sink.Parts);
    Assert.Equal(0, sink.getLen());
    // chunks of the buffer length, without splitting a character
    var chunked = new Sink();
    // With a buffer length of 4 the output comes in two pieces, "abcé" and "f", and é is not
    // split.
    chunked.setStream("", 0, 4);
    zorba.compileQuery("concat('abc', 'éf')").execute(chunked, NoDecl());
    Assert.Equal(new[] { "abcé", "f" }, chunked.Parts);
    // the base write appends to the buffer
    var item = zorba.getXmlDataManager().parseXMLtoItem("<a>x</a>");
    var buffer = new ZorbaIOStream();
    item.serializeToStream(buffer);
    item.serializeToStream(buffer, new SerializationOptions());
    // Both calls append, so the buffer holds the serialized item twice.
    Assert.Equal(item.serialize() + item.serialize(), buffer.getStream());
    // Executing an uncompiled query into a stream fails with API0002.
    Assert.StartsWith("API0002", Assert.ThrowsAny<Exception>(
        () => zorba.createQuery().execute(new ZorbaIOStream())).Message);
  }

  [Fact]
  public void BufferReadsToEofAndPutsBack() {
    var source = new Chunks("ab", "c");
    var buffer = new ZorbaStreamBuffer(source);
    int eof = ZorbaStreamBuffer.getEOF();
    // underflow looks at the next character without consuming it, so uflow returns the same a.
    Assert.Equal('a', buffer.underflow());
    Assert.Equal('a', buffer.uflow());
    Assert.Equal('b', buffer.uflow());
    // c comes from the second fill.
    Assert.Equal('c', buffer.uflow());
    Assert.Equal(eof, buffer.uflow());
    Assert.Equal(eof, buffer.underflow());
    // pbackfail puts back a character, even one that was never read; reads then return x, c and
    // EOF, last in first out.
    Assert.Equal('c', buffer.pbackfail('c'));
    Assert.Equal('x', buffer.pbackfail('x'));
    Assert.Equal('x', buffer.uflow());
    Assert.Equal('c', buffer.uflow());
    Assert.Equal(eof, buffer.uflow());
    // Keeps source alive until this point, so it is not collected while buffer still reads from
    // it.
    GC.KeepAlive(source);
  }

  [Fact]
  public void BufferOverridesAreCalledFromTheNativeSide() {
    var sink = new ZorbaIOStream();
    var tap = new Tap(sink);
    // overflow with no argument passes -1 and returns a non-EOF value; the base overflow writes !
    // through xsputn, which reaches the override and logs "!".
    Assert.NotEqual(ZorbaStreamBuffer.getEOF(), tap.overflow());
    Assert.Equal('!', tap.overflow('!'));
    // With a null length the whole string still reaches the sink.
    tap.xsputn("hi", null);
    Assert.Equal(new[] { "overflow -1", "overflow 33", "!", "hi" }, tap.Log);
    Assert.Equal("!hi", sink.getStream());
  }
}

}
