/* Stand-in for Windows' kernel32.dll under Mono on Linux, built as libkernel32.so: LoadLibrary
 * answers a non-zero handle, which the low-level keyboard hook only hands on. */
void *LoadLibrary(const char *fileName)
{
    return (void *)1;
}
