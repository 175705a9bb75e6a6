# make run: starts ScreenShotWM under Mono with the stand-ins for the Windows DLLs (stubs/).
# make test: builds everything and runs the tests, on Xvfb when there is no DISPLAY.
EXE = src/ScreenShotWM/bin/Release/net48/ScreenShotWM.exe
TESTS = tests/ScreenShotWM.Tests/bin/Release/net48/ScreenShotWM.Tests.dll
XUNIT = $(or $(NUGET_PACKAGES),$(HOME)/.nuget/packages)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
STUBS = stubs/libkernel32.so stubs/libuser32.so
MONO = env LD_LIBRARY_PATH=$(CURDIR)/stubs LD_PRELOAD=$(CURDIR)/stubs/libkernel32.so mono

.PHONY: run test

run: $(STUBS)
	dotnet build -c Release src/ScreenShotWM
	$(MONO) $(EXE)

test: $(STUBS)
	dotnet build -c Release tests/ScreenShotWM.Tests
	$(if $(DISPLAY),,xvfb-run -a -s "-screen 0 1024x768x24") $(MONO) $(XUNIT) $(TESTS) -parallel none

stubs/libkernel32.so: stubs/kernel32.c
	gcc -shared -fPIC -O2 -Wall -o $@ $<

stubs/libuser32.so: stubs/user32.c
	gcc -shared -fPIC -O2 -Wall -o $@ $< -lX11 -lgdiplus
