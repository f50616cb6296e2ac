# Sourced by ./start and ./test: puts in place what stands in for Windows here.
# - Debian's Mono (Windows Forms on libgdiplus) runs the net48 build;
# - Xvfb is the display when there is none;
# - CUPS with the cups-pdf virtual printer is the printer: printed pages become PDF files.
packages="mono-complete libgdiplus xvfb fonts-ipafont-gothic cups printer-driver-cups-pdf"
if ! dpkg -s $packages >/dev/null 2>&1; then
	apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $packages >/dev/null
fi

if [ -z "$DISPLAY" ]; then
	export DISPLAY=:99
	# A lock and socket left by an Xvfb that has since ended (or is a zombie) are no display.
	if ! ps -o stat= -p $(cat /tmp/.X99-lock 2>/dev/null) 2>/dev/null | grep -qv Z; then
		rm -f /tmp/.X99-lock /tmp/.X11-unix/X99
		Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
		for i in $(seq 50); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 0.1; done
	fi
fi

if ! lpstat -r 2>/dev/null | grep -q "is running"; then
	cupsd
	for i in $(seq 100); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
fi
if ! lpstat -d 2>/dev/null | grep -q "destination:"; then
	lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
	lpoptions -d PDF >/dev/null
fi

# The code joins its paths with backslashes (config.xml, readme.txt).
export MONO_IOMAP=all
