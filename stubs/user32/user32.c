/* Stand-in for Windows' user32.dll under Mono: only LoadCursorFromFileW, which ImageBox calls.
   It loads nothing and returns a null handle, so ImageBox falls back to the cross cursor. */
void *LoadCursorFromFileW(const void *filename)
{
    return 0;
}
