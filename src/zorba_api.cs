/*
 * Declares zorba_api, a public class with no members.
 */
namespace org.bramerel.api {
public class zorba_api {
}

}
