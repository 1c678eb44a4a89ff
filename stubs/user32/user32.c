/*
 * Stand-in for Windows' user32.dll, which Mono cannot have on Linux. The build compiles it to
 * libuser32.so beside the program, where Mono loads it for [DllImport("user32.dll")].
 * Under Mono there is no Win32 caret, so GetCaretPos reports the client origin and success; the
 * program uses the point only for TextBox.GetCharIndexFromPosition.
 */
typedef struct
{
    int x;
    int y;
} POINT;

int GetCaretPos(POINT *point)
{
    point->x = 0;
    point->y = 0;
    return 1;
}
